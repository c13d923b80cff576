// Stand-in for the PerfTune host service, the Windows service that owns the tuning hardware,
// which is not rebuilt here. It publishes an IService on the IPC port and object URI that
// PerfTuneChannel.Connect names, prints the id of each registered client process,
// and runs until it is stopped.
using System;
using System.Collections;
using System.Globalization;
using System.Resources;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using Intel.PerfTune.RemotingBoundary2;

namespace PerfTuneHostStub
{
    /// <summary>
    /// The service object that clients reach through IService.
    /// </summary>
    public class HostService : MarshalByRefObject, IService
    {
        public void RegisterProcess(int processId)
        {
            Console.WriteLine("registered process " + processId.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>The service lives until the program is stopped</summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    public static class Program
    {
        public static void Main()
        {
            // The port name is read from the client library's own configuration, with host process id 0.
            var config = new ResourceManager("RemotingBoundary2.PerfTuneChannelConfig", typeof(IService).Assembly);
            var settings = new Hashtable();
            settings["portName"] = config.GetString("PortNameValue") + config.GetString("PortNameSeparator") + "0";
            settings["secure"] = false;
            var serverSinks = new BinaryServerFormatterSinkProvider(new Hashtable { { "typeFilterLevel", "Full" } }, null);
            ChannelServices.RegisterChannel(new IpcChannel(settings, new BinaryClientFormatterSinkProvider(), serverSinks), false);

            RemotingServices.Marshal(new HostService(), typeof(IService).ToString(), typeof(IService));
            Console.WriteLine("listening on ipc://" + settings["portName"] + "/" + typeof(IService));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
