/*
 * Starts the Windows Forms message loop on FormMain and holds the serial line settings as
 * process-wide statics. Any form can read or change these statics, and they persist for the life
 * of the process.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Terminal
{
    public static class Program
    {
        /// <summary>
        /// The port line settings the dialogs, the status bar and settings.xml share.
        /// </summary>
        public static class PortInf
        {
            /// <summary>
            /// The port name starts empty and Connected starts false. The rate, data bits, parity,
            /// stop bits and both control lines hold the first-start defaults.
            /// </summary>
            public static string Name = "";
            public static int BitsPerSecond = 9600;
            public static int DataBits = 8;
            public static Parity Parity = Parity.None;
            public static StopBits StopBits = StopBits.One;
            public static bool var_DTR = true;
            public static bool var_RTS = true;
            public static bool Connected = false;
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on its UI thread for OLE features such
        /// as the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
