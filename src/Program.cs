/*
 * Starts the program by setting up WinForms rendering, then runs Form1 as the main window until it
 * closes.
 */
using System;
using System.Windows.Forms;

namespace PadaSnieg
{
    static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
