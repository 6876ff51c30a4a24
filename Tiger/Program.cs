using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using log4net.Config;
using T1Lib;

namespace Tiger
{
    static class Program
    {
        /// <summary>
        /// The language chosen in Help (options.ini [Language] Override) takes effect here, at the
        /// start after it was saved.
        /// </summary>
        [STAThread]
        static void Main()
        {
            BasicConfigurator.Configure();

            string language = IniFile.IniReadString(Path.Combine(Environment.CurrentDirectory, "options.ini"), "Language", "Override", "Auto");
            if (!language.Equals("Auto"))
            {
                Language.Culture = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = Language.Culture;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new ThreadExceptionEventHandler(ShowThreadException);
            Application.Run(new FormMain());
        }

        /// <summary>
        /// An exception that reaches the message loop shows the error dialog, as .NET does by
        /// itself: Ignore (Continue) carries on, Abort (Quit) ends the program. Under Mono, with
        /// no handler, the program would end.
        /// </summary>
        private static void ShowThreadException(object sender, ThreadExceptionEventArgs e)
        {
            using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(e.Exception))
            {
                if (dialog.ShowDialog() == DialogResult.Abort)
                {
                    Application.Exit();
                }
            }
        }
    }
}
