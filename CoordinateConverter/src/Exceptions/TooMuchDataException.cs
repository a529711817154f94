/*
 * An application error that CoordinatesStreamReader.Read rethrows unchanged rather than wrapping.
 */
using System;

namespace CoordinateConverter.Exceptions
{
    public class TooMuchDataException : ApplicationException
    {
        public TooMuchDataException(string message)
            : base(message)
        {
        }
    }
}
