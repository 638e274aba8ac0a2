/*
 * Opens either the CAN FD or the LIN configuration dialog modally, chosen by the first argument
 * and seeded with fixed starting parameters, then prints what its ConfigUpdated event delivers.
 * Both dialogs report through the same Print, which uses the ErrorOccurred and IsQuit flags to
 * decide whether to dump the returned fields or print a status line.
 */
using System;
using ralnoTix;

namespace ProtocolConfigExample
{
    // Plays the owner window's part: opens one dialog, subscribes ConfigUpdated and prints what
    // came back.
    static class Program
    {
        /// <summary>
        /// STAThread is required because Windows Forms dialogs must run on a single-threaded
        /// apartment thread.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            string which = args.Length > 0 ? args[0] : "";
            if (which == "canfd")
            {
                CANFDProtocolParam param = new CANFDProtocolParam
                {
                    NbaudRate = 500000, NSamplePoint = 80, DbaudRate = 2000000, DSamplePoint = 75
                };
                // The optional second argument is passed as the port name, and an empty string is
                // passed when it is absent.
                CANFDProtocolConfig dialog = new CANFDProtocolConfig(args.Length > 1 ? args[1] : "", param);
                dialog.ConfigUpdated += (sender, e) => Print(e.ErrorOccurred, e.IsQuit, e.DataReturned);
                dialog.ShowDialog();
            }
            else if (which == "lin")
            {
                LINProtocolConfig dialog = new LINProtocolConfig(new LINProtocolParam { baudRate = 19200 });
                dialog.ConfigUpdated += (sender, e) => Print(e.ErrorOccurred, e.IsQuit, e.DataReturned);
                dialog.ShowDialog();
            }
            else
            {
                Console.Error.WriteLine("usage: ProtocolConfigExample canfd [portName] | lin");
                return 2;
            }
            return 0;
        }

        // Reads the flags as ConfigUpdateEventArgs documents them.
        static void Print(bool error, bool quit, object data)
        {
            // Error without quit prints nothing; on success, reflection lists every public field
            // of the returned object as name=value.
            if (!error && !quit)
                Console.WriteLine(string.Join(" ", Array.ConvertAll(data.GetType().GetFields(), f => f.Name + "=" + f.GetValue(data))));
            else if (error && quit)
                Console.WriteLine("Input error");
            else if (quit)
                Console.WriteLine("Cancelled");
        }
    }
}
