/*
 * Starts the PerfTuneHostStub executable beside the test assembly with its output redirected,
 * waits for its listening line, connects, and expects the stub to print this process's id as
 * registered.
 */
using System;
using System.Diagnostics;
using System.IO;
using Intel.PerfTune.RemotingBoundary2;
using Xunit;

public class ChannelTests
{
    [Fact]
    public void ConnectRegistersThisProcess()
    {
        var stub = Process.Start(new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PerfTuneHostStub.exe"))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
        });
        try
        {
            Assert.StartsWith("listening on ", ReadLine(stub));
            new PerfTuneChannel().Connect();
            Assert.Equal("registered process " + Process.GetCurrentProcess().Id, ReadLine(stub));
        }
        finally
        {
            stub.Kill();
        }
    }

    private static string ReadLine(Process process)
    {
        var line = process.StandardOutput.ReadLineAsync();
        // Waiting at most 30 seconds turns a silent stub into a failed assertion instead of a hung
        // test run.
        Assert.True(line.Wait(TimeSpan.FromSeconds(30)), "the host service stand-in printed nothing");
        return line.Result;
    }
}
