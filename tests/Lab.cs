using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace IxsaNor.Tests
{
    /// <summary>
    /// A stand-in from stubs/ run as its own process for one test, with a fresh folder for what
    /// it writes. Disposing it ends the process.
    /// </summary>
    sealed class Lab : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ixsalab-" + Guid.NewGuid().ToString("N"));
        Process process;

        public Lab()
        {
            Directory.CreateDirectory(Dir);
        }

        /// <summary>Starts "Stubs.exe ARGS" and waits for its first line.</summary>
        public Lab Start(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Stubs.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            process = Process.Start(info);
            process.StandardOutput.ReadLine();
            return this;
        }

        public void Stop()
        {
            if (process != null && !process.HasExited)
            {
                process.Kill();
                process.WaitForExit();
            }
        }

        public string File(string name)
        {
            return Path.Combine(Dir, name);
        }

        public void Dispose()
        {
            Stop();
        }

        /// <summary>Ends a form's send and receive threads and closes its socket.</summary>
        public static void StopThreads(object form)
        {
            Ui.Field<Thread>(form, "t1").Abort();
            Ui.Field<Thread>(form, "t2").Abort();
            Ui.Field<Socket>(form, "udpSocket").Close();
        }
    }
}
