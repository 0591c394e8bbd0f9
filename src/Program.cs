using System;
using System.Windows.Forms;

namespace LifeSaverApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application. A diary path given as the first argument is
        /// opened when the main window loads.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm theForm = new MainForm();
            if (args.Length > 0)
                theForm.PreselectFile(args[0]);
            Application.Run(theForm);
        }
    }
}
