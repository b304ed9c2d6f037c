using System;
using System.Windows.Forms;

namespace Galrinia.Train.UI
{
    static class Program
    {
        /// <summary>
        /// The host browser starts the program with its plug-in marker as the first argument;
        /// MainForm checks it.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
