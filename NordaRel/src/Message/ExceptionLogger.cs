/*
 * Logs exceptions at Error level through a log4net logger named after this class, passing both the
 * message and the exception object.
 */
using System;
using log4net;
namespace NordaRel.Message
{
    public class ExceptionLogger
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ExceptionLogger));

        public static void Write(Exception ex)
        {
            if (log.IsErrorEnabled)
            {
                log.Error(ex.Message, ex);
            }
        }
    }
}
