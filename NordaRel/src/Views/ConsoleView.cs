/*
 * Console counterpart of Form1: it checks seven positional arguments, turns them into model
 * parameters and calls the presenter to convert. All output, including ShowResult, goes to
 * standard output. ReadParameters uses Presenter, which the presenter constructor or Program must
 * set first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NordaRel.Interfaces;
using CoordinateConverter.Config;
using System.Diagnostics;

namespace NordaRel.Views
{
    public class ConsoleView : IView
    {
        public ConsoleView()
        {

        }

        /// <summary>
        /// Rejects null and links back so the presenter can report through this view.
        /// </summary>
        public ConsoleView(IPresenter presenter) : this()
        {
            if (presenter == null)
            {
                throw new ArgumentNullException("presenter");
            }
            this.Presenter = presenter;
            this.Presenter.View = this;
        }

        public IPresenter Presenter
        {
            get;
            set;
        }

        public void ShowResult(string message)
        {
            Console.WriteLine(message);
        }

        internal void ReadParameters(string[] args)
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
            if (args.Length != 7)
            {
                // Any count other than seven ends here: a lone /? opens the CHM help through its
                // file association and waits for the viewer to close, and anything else prints
                // usage hints.
                if (args.Length == 1 && args[0] == "/?")
                {
                    Process help = new Process();
                    help.EnableRaisingEvents = false;
                    help.StartInfo.FileName = "NordaRelformacja.chm";
                    help.Start();
                    help.WaitForExit();
                }
                else
                {
                    Console.WriteLine("Wywołanie aplikacji z nieprawidłową listą parametrów.");
                    Console.WriteLine("Aby sprawdzić jakie parametry należy podać wywołaj aplikację z przełącznikiem /?");
                }
                return;
            }

            //sprawdź czy można i jak przekonwertować dane z poziomu aplikacji konsolowej
            List<ConversionElement> list = Presenter.GetAvailableConversionList();
            bool found = false;
            ConversionElement currentConv = null;
            foreach (ConversionElement conv in list)
            {
                // Both sides are upper-cased, so the conversion argument is case-insensitive, e.g.
                // 'abc' matches a key 'ABC'.
                if (conv.Key.ToUpper() == args[3].ToUpper())
                {
                    currentConv = conv;
                    found = true;
                    break;
                }
            }
              
            if(!found)
            {
                Console.WriteLine("Wywołanie aplikacją z nieobsługiwanym parametrem (Typ konwersji)");
            }
            else
            {
                
                WriteType writeType = WriteType.OnlyOutput;
                // O gives OnlyOutput and A gives All, in either letter case; any other value stops
                // before converting.
                if (args[4].ToUpper() == "O") { writeType = WriteType.OnlyOutput; }
                else if (args[4].ToUpper() == "A") { writeType = WriteType.All; }
                else
                {
                    Console.WriteLine("Wywołanie aplikacją z nieobsługiwanym parametrem (Zapis wyników)");
                    return;
                }

                bool xyswapped = false;
                // XY keeps the order and YX sets the swap flag, e.g. 'yx' gives xyswapped true;
                // other values stop.
                if(args[5].ToUpper() == "XY" || args[5].ToUpper() == "YX")
                    xyswapped = args[5].ToUpper() == "YX";
                else
                {
                    Console.WriteLine("Wywołanie aplikacją z nieobsługiwanym parametrem (Format zapisu)");
                    return;
                }

                bool isNumberFirst = true;
                // T sets isNumberFirst and N clears it; other values stop.
                if(args[6].ToUpper() == "T" || args[6].ToUpper() == "N")
                    isNumberFirst = args[6].ToUpper() == "T";
                else
                {
                    Console.WriteLine("Wywołanie aplikacją z nieobsługiwanym parametrem (Numer punktu)");
                    return;
                }

                // Input file, output directory and separator pass through unchecked, and unlike
                // Form1 the separator is not looked up in the configured list. The seventh
                // argument is true, as in Form1.
                this.Presenter.SetModelParameters(args[0], args[1], args[2], currentConv, writeType, xyswapped, true, isNumberFirst);
                Console.WriteLine("Rozpoczęto konwersję.");
                this.Presenter.Convert();
            }

        }

        
    }
}
