/*
 * Event data carrying a single public BindHandler field of type Bind.
 */
using System;

namespace NordaRel.TransEventArgs
{
    public class ConfigDataTypeEventArgs : EventArgs
    {
        public Bind BindHandler;
    }
}
