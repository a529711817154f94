/*
 * Two ways a message can be shown: console or message box.
 */
using System;

namespace NordaRel
{
    public enum UserMessageType
    {
        Console,
        MessageBox
    }
}
