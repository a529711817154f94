using System;
using System.Windows.Forms;

namespace NordaRel
{
    /// <summary>
    /// Shows a message either on the console or in a message box, depending on MessType.
    /// </summary>
    static class UserMessage
    {
        /// <summary>
        /// Typ komunikatu, jaki ma być wyświetlony w razie wystąpienia wyjątku
        /// </summary>
        internal static UserMessageType MessType { get; set; }

        /// <summary>
        /// Wyświetlanie komunikatu na podstawie parametru <paramref name="MessType"/>
        /// </summary>
        /// <param name="message"></param>
        internal static void ShowMessage(string message)
        {
            switch (MessType)
            {
                case UserMessageType.Console:
                    Console.WriteLine(message);
                    break;
                // Any value other than Console, including the default, falls back to a message
                // box.
                case UserMessageType.MessageBox:
                default:
                    MessageBox.Show(message);
                    break;
            }
        }
    }
}
