/*
 * Reports a failed point transformation; Index is the position of the failing point in the input
 * array.
 */
using System;

namespace CoordinateConverter.Exceptions
{
    public class PointTransformException : ApplicationException
    {
        public int Index { get; private set; }

        public PointTransformException(string message, int index)
            : base(message)
        {
            Index = index;
        }
    }
}
