using System;
using System.Windows.Forms;

namespace IxsaNor
{
    static class Program
    {
        /// <summary>
        /// Runs the form named by the first argument: FwUpdateTool, CANFD_Circle or PN_CANOPEN
        /// (the default).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string name = args.Length > 0 ? args[0] : "PN_CANOPEN";
            switch (name)
            {
                case "FwUpdateTool":
                    Application.Run(new FwUpdateTool());
                    break;
                case "CANFD_Circle":
                    Application.Run(new CANFD_Circle());
                    break;
                default:
                    Application.Run(new PN_CANOPEN());
                    break;
            }
        }
    }
}
