// Entry of the stand-ins in stubs/: devices that are not here, and one piece of the runtime
// that Mono lacks. Each command names one; see the README.
using System;

namespace IxsaNor.Stubs
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            switch (command)
            {
                case "net":
                    // net IMAGE_DIR [CFG_FILE]
                    new NetDevices(args[1], args.Length > 2 ? args[2] : null).Run();
                    return 0;
                case "serial":
                    // serial PTY IMAGE_FILE
                    new SerialDevice(args[1], args[2]).Run();
                    return 0;
                case "canfd":
                    CanfdStarter.Run();
                    return 0;
                default:
                    Console.Error.WriteLine("usage: Stubs.exe net IMAGE_DIR [CFG_FILE] | serial PTY IMAGE_FILE | canfd");
                    return 2;
            }
        }
    }
}
