using System;
using System.Globalization;
using System.Text;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections.Specialized;
using System.Security.Principal;
using System.Runtime.Remoting.Channels;

namespace Intel.PerfTune.RemotingBoundary2
{
    /// <summary>
    /// Client channel used to communicate with PerfTune host service.
    /// </summary>
    public class PerfTuneChannel
    {
        /// <summary>
        /// Default constructor - configures channel
        /// </summary>
        public PerfTuneChannel()
        {
            _ConfigureRemoting();
        }

        /// <summary>
        /// Returns an object that represents the service running in
        /// another process, and through which we coomunicate with it
        /// and host-side plug-ins
        /// </summary>
        /// <returns></returns>
        public IService Connect()
        {
            // The URL is built with id 0 rather than an id looked up for the host process.
            int hostProcId = 0;
            // Build service URL
            StringBuilder sb = new StringBuilder().AppendFormat(CultureInfo.InvariantCulture, PerfTuneChannelConfig.IpcUrlFormat,
                PerfTuneChannelConfig.PortNameValue, PerfTuneChannelConfig.PortNameSeparator, hostProcId.ToString(CultureInfo.InvariantCulture),
                typeof(IService).ToString());

            // Connect to a well known IPC address
            m_service = (IService)Activator.GetObject(typeof(IService), sb.ToString());
            // Register as a client process, so the service can track us
            m_service.RegisterProcess(System.Diagnostics.Process.GetCurrentProcess().Id);
            // The field is assigned before RegisterProcess runs, so it already holds the proxy if
            // that first real call to the service throws.
            return m_service;
        }

        private void _ConfigureRemoting()
        {
            // Channel registration is per application domain, so the static lock and flag make
            // only the first instance register and the rest reuse that channel.
            lock (TheLock)
            {
                if (!Registered)
                {
                    // set channel dictionary

                    // Only allow the current user to call this channel, as its server formatter
                    // deserializes whatever it is sent. An elevated and a non-elevated process of
                    // the same user run as the same account, so the PerfTuneApp can still start
                    // elevated and the GUI will still be able to talk to the service, or vice versa.
                    string currentUser = WindowsIdentity.GetCurrent().Name;
                    ListDictionary channelSettings = new ListDictionary();
                    channelSettings[PerfTuneChannelConfig.authorizedGroupName] = currentUser;
                    channelSettings[PerfTuneChannelConfig.suppressChannelData] = PerfTuneChannelConfig.SuppressChannelDataValue;
                    channelSettings[PerfTuneChannelConfig.typeFilterLevel] = PerfTuneChannelConfig.typeFilterLevelValue;
                    channelSettings[PerfTuneChannelConfig.connectionTimeout] = PerfTuneChannelConfig.ConnectionTimeoutValue;
                    channelSettings[PerfTuneChannelConfig.tokenImpersonationLevel] = PerfTuneChannelConfig.tokenImpersonationLevelValue;

                    // The name MUST be unique as seen by the underlying .NET framework code
                    // However, the name is not used to create the connection - only the portName
                    channelSettings[PerfTuneChannelConfig.name] = "PerfTuneClient/" +
                        DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
                    // The portName is unique per process
                    // so multiple instances won't be sending to the same service
                    channelSettings[PerfTuneChannelConfig.portName] = PerfTuneChannelConfig.PortNameValue + 
                        DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);
                    // SecureValue is also passed to bool.Parse below, so it must read "true" or
                    // "false" or construction throws FormatException.
                    channelSettings[PerfTuneChannelConfig.secure] = PerfTuneChannelConfig.SecureValue;
                    // Define our IPC channel
                    // Each formatter provider gets only the keys it reads: Mono refuses any other.
                    IpcChannel channel = new IpcChannel(channelSettings,
                      new BinaryClientFormatterSinkProvider(),
                      new BinaryServerFormatterSinkProvider(new ListDictionary { { PerfTuneChannelConfig.typeFilterLevel, PerfTuneChannelConfig.typeFilterLevelValue } }, null));

                    // Make it live.
                    ChannelServices.RegisterChannel(channel, bool.Parse(PerfTuneChannelConfig.SecureValue));
                    // The flag is set only after RegisterChannel succeeds, so a failed
                    // registration is tried again by the next instance.
                    Registered = true;
                }
            }
        }

        private IService m_service;

        // Local class data
        private static object TheLock = new object();
        private static bool Registered = false;
    }
}
