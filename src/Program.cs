using System;
using System.Windows.Forms;

namespace SendYo
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Form1's constructor may send and exit before any window appears.
            Application.Run(new Form1());
        }
    }
}
