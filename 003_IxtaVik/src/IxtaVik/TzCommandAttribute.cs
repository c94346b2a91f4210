/*
 * Attribute that bundles a command, an access area and an access method into one command info
 * object, built once at construction.
 */
using System;

namespace IxtaVik
{
    public class TzCommandAttribute : Attribute
    {
        public readonly TzCommandInfo commandInfo;

        /// <summary>
        /// The short form passes false for the timestamp-check flag.
        /// </summary>
        public TzCommandAttribute(TzCommand cmd, TzAccessArea accessArea, TzAccessMethod method)
        {
            commandInfo = new TzCommandInfo(cmd, accessArea, method, false);
        }

        public TzCommandAttribute(TzCommand cmd, TzAccessArea accessArea, TzAccessMethod method, bool IsCheckLastTimeStamp)
        {
            commandInfo = new TzCommandInfo(cmd, accessArea, method, IsCheckLastTimeStamp);
        }

		public override string ToString()
		{
			return commandInfo.ToString();
		}
    }
}
