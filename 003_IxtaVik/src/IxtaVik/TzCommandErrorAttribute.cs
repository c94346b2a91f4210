/*
 * Attribute that tags an item with a command error and an auto-hide flag; the one-argument form
 * sets AutoHide to false.
 */
using System;

namespace IxtaVik
{
    public class TzCommandErrorAttribute : Attribute
    {
        public readonly TzCommandError Error;
        public readonly bool AutoHide;

        public TzCommandErrorAttribute(TzCommandError error)
        {
            Error = error;
            AutoHide = false;
        }

        public TzCommandErrorAttribute(TzCommandError error, bool autoHide)
        {
            Error = error;
            AutoHide = autoHide;
        }
    }
}
