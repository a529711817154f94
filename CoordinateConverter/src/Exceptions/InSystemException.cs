/*
 * Raised by Converter.Convert when no input coordinate system is set.
 */
using System;

namespace CoordinateConverter.Exceptions
{
    public class InSystemException : ApplicationException
    {
        public InSystemException(string message)
            : base(message)
        {
        }
    }
}
