// Starter for CANFD_Circle that stands in for one piece of the runtime: Mono never raises
// SerialPort.DataReceived, and the form counts replies only in its handler
// SerialPort_CfgDataReceived. A background thread calls that handler whenever the form's port is
// open and has bytes waiting, as .NET Framework does on its own threads. The form is not changed.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace IxsaNor.Stubs
{
    public static class CanfdStarter
    {
        public static void Run()
        {
            CANFD_Circle form = new CANFD_Circle();
            RaiseDataReceived(form);
            Application.Run(form);
        }

        /// <summary>Starts the background thread that raises the form's DataReceived handler.</summary>
        public static Thread RaiseDataReceived(CANFD_Circle form)
        {
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            SerialPort port = (SerialPort)typeof(CANFD_Circle).GetField("serialPort_Cfg", flags).GetValue(form);
            MethodInfo handler = typeof(CANFD_Circle).GetMethod("SerialPort_CfgDataReceived", flags);
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        if (port.IsOpen && port.BytesToRead > 0)
                        {
                            handler.Invoke(form, new object[] { port, null });
                        }
                    }
                    catch (Exception)
                    {
                        // The port was closed between the check and the read.
                    }
                    Thread.Sleep(1);
                }
            });
            thread.IsBackground = true;
            thread.Start();
            return thread;
        }
    }
}
