/*
 * Points the log4net file appender named InfoFileAppender at a chosen file and then writes
 * Info-level messages through the logger named InfoLogger. Initialize must run before Write,
 * because Write reads the static logger that Initialize assigns.
 */
using log4net;
using log4net.Repository;
using log4net.Appender;
using log4net.Core;

namespace NordaRel.Message
{
    public class InfoLogger
    {
        private static ILog log;

        /// <summary>
        /// Inicjalizuje obiekt do logowania w miejscu przechowywania podanego jako parametr
        /// </summary>
        /// <param name="fileName"></param>
        public static void Initialize(string fileName)
        {
            ILoggerRepository rep = LogManager.GetRepository();
            IAppender[] appenders = rep.GetAppenders();
            foreach (IAppender appender in appenders)
            {
                if ((appender is FileAppender) && appender.Name == "InfoFileAppender")
                {

                    var fApp = appender as FileAppender;
                    fApp.File = fileName;
                    fApp.Threshold = Level.Info;
                    // ActivateOptions applies the new file path and threshold; setting the
                    // properties alone does not reopen the file.
                    fApp.ActivateOptions();
                }
            }
            log = LogManager.GetLogger("InfoLogger");
        }

        public static void Write(string message)
        {
            if (log.IsInfoEnabled)
            {
                log.Info(message);
            }
        }
    }
}
