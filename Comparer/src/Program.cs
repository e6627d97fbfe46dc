/*
 * Starts the application: enables visual styles, selects GDI+ text rendering as the default, and
 * runs Form2 as the main window on an STA thread. Any exception escaping the message loop is shown
 * in a message box, after which Main returns and the program ends.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Comparer
{
    internal static class Program
    {
        /// <summary>
        /// Główny punkt wejścia dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form2());
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }//Main
    }//Program
}
