/*
 * Tags a method with a format name string; it may be applied once per method and is not inherited
 * by overrides.
 */
using System;

namespace CoordinateConverter.Reflection
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    internal class FileFormatAttribute : Attribute
    {
        public string Format { get; private set; }

        public FileFormatAttribute(string format)
        {
            Format = format;
        }
    }
}
