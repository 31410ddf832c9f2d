using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxsaNor.Tests
{
    /// <summary>
    /// A stand-in from stubs/ run as its own process for one test, with a fresh folder for what
    /// it writes. Disposing it ends the process.
    /// </summary>
    sealed class Lab : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "ixsalab-" + Guid.NewGuid().ToString("N"));
        readonly List<Process> processes = new List<Process>();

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
            var process = Process.Start(info);
            processes.Add(process);
            process.StandardOutput.ReadLine();
            return this;
        }

        /// <summary>
        /// Makes a pseudo-terminal pair with socat and starts the serial device on one end; the
        /// form's end is the returned path. The device writes firmware images to image.bin.
        /// </summary>
        public string StartSerial()
        {
            processes.Add(Process.Start("socat", "pty,raw,echo=0,link=" + File("form") + " pty,raw,echo=0,link=" + File("device")));
            while (!System.IO.File.Exists(File("form")) || !System.IO.File.Exists(File("device")))
            {
                Thread.Sleep(10);
            }
            Start("serial", File("device"), File("image.bin"));
            return File("form");
        }

        public void Stop()
        {
            foreach (var process in processes)
            {
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit();
                }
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

        /// <summary>
        /// Checks that a form lists only the lab's card, and that picking it bound the reply port
        /// on it and started the send and receive threads.
        /// </summary>
        public static void AssertBoundToLabCard(object form, int port)
        {
            var cards = Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_NetCard").Items.Cast<object>().Skip(1).ToArray());
            Assert.Equal(new object[] { "10.66.0.1(lab0)" }, cards);
            Assert.Equal(new IPEndPoint(IPAddress.Parse("10.66.0.1"), port), Ui.Field<Socket>(form, "udpSocket").LocalEndPoint);
            Assert.True(Ui.Field<Thread>(form, "sendThread").IsAlive && Ui.Field<Thread>(form, "receiveThread").IsAlive);
        }

        /// <summary>Picking the prompt entry again keeps the card's socket and threads.</summary>
        public static void ReselectPromptKeepsTheCard(object form, int port)
        {
            Ui.Run(() => Ui.Field<ComboBox>(form, "comboBox_NetCard").SelectedIndex = 0);
            AssertBoundToLabCard(form, port);
        }

        /// <summary>
        /// Holds the file open for reading with read sharing only, so that it opens only for
        /// reading, as a read-only file does for a user (root could write a read-only file).
        /// </summary>
        public static IDisposable ReadOnly(string file)
        {
            return new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
        }

        /// <summary>Ends a form's send and receive threads and closes its socket.</summary>
        public static void StopThreads(object form)
        {
            Ui.Field<Thread>(form, "sendThread").Abort();
            Ui.Field<Thread>(form, "receiveThread").Abort();
            Ui.Field<Socket>(form, "udpSocket").Close();
        }
    }
}
