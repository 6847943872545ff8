/*
 * Enables visual styles and GDI+ text rendering before any window exists, then runs the Home
 * window on a single-threaded apartment until it closes.
 */
using System;
using System.Windows.Forms;

namespace Launcher
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);
            Application.Run(new homepage.Home());
        }
    }
}
