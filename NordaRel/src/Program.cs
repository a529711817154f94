/*
 * Picks the front end by its arguments: with none it starts the Windows Forms view, and with any
 * it attaches to the parent console and uses ConsoleView. It then builds the settings model from
 * the conversionSettings section, joins model and view through a TransPresenter and starts the
 * view. Startup failures, including a missing section, are shown through the chosen view and
 * logged.
 */
using System;
using System.Windows.Forms;
using NordaRel.Interfaces;
using System.Runtime.InteropServices;
using NordaRel.Views;

namespace NordaRel
{
    static class Program
    {
        [DllImport("kernel32.dll")]
        private static extern bool AttachConsole(int dwProcessId);
        private const int ATTACH_PARENT_PROCESS = -1;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            #region Parametry aplikacji
            //Parametry:
            //Plik wejściowy
            //Katalog wyjściowy
            //Separator
            //Transformacja (nazwa klucza)
            //Zapis wyników (O - only output, A - all )
            //Format zapisu ---> XY lub YX
            //Numer punktu ---> T lub N
            #endregion

            IView appView = null;
            if (args == null || args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                appView = new Form1();
            }
            else
            {
                // Lets Console output appear in the terminal that launched the program; the return
                // value is ignored.
                AttachConsole(ATTACH_PARENT_PROCESS);
                appView = new NordaRel.Views.ConsoleView();
            }

            try
            {
                ConverterSettings model = new ConverterSettings("conversionSettings");
                TransPresenter presenter = new TransPresenter(model, appView);
                // Needed because both views were built without a presenter, and Form1's Load and
                // ReadParameters rely on it.
                appView.Presenter = presenter;
                
                //Uruchom Aplikację
                if (appView is Form)
                {
                    // Run blocks until the form closes; the console path instead handles the
                    // arguments once and returns.
                    Application.Run((Form)appView);
                }
                else if (appView is ConsoleView)
                {
                    ((ConsoleView)appView).ReadParameters(args);
                }
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                appView.ShowResult(ex.Message);
                NordaRel.Message.ExceptionLogger.Write(ex);
                Application.Exit();
            }
            catch (Exception ex1)
            {
                appView.ShowResult(ex1.Message);
                NordaRel.Message.ExceptionLogger.Write(ex1);
            }
        }
    }
}
