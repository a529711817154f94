/*
 * Raised by Converter.Convert when no output coordinate system is set.
 */
using System;

namespace CoordinateConverter.Exceptions
{
    public class OutSystemException : ApplicationException
    {
        public OutSystemException(string message)
            : base(message)
        {
        }
    }
}
