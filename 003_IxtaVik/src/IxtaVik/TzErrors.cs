/*
 * Turns a TzCommandError into user-facing text and a Windows Forms message box icon. It reads the
 * TzErrorLevelAttribute attached to the error code and takes its strings from TzLocalization.
 */
using System;
using System.Windows.Forms;

namespace IxtaVik 
{
	/// <summary>
	/// Error Item
	/// </summary>
	public class TzErrorProvider 
	{

        /// <summary>
        /// The caption is the localized text of the code's error level, not of the code itself.
        /// </summary>
        public static string ErrorCaption(TzCommandError value)
        {
            TzErrorLevelAttribute attr = (TzErrorLevelAttribute)TzAttributProvider.GetAttribute(value, typeof(TzErrorLevelAttribute));
            return TzLocalization.GetEnumText(attr.Level);
        }

        public static string ErrorMessage(TzCommandError value)
        {
            return TzLocalization.GetEnumText(value);
        }

		public static MessageBoxIcon Icon(TzCommandError value) 
		{
            TzErrorLevelAttribute attr = (TzErrorLevelAttribute)TzAttributProvider.GetAttribute(value, typeof(TzErrorLevelAttribute));
            // Error and Unknown both map to the hand icon; any level without a case here returns
            // MessageBoxIcon.None.
            switch(attr.Level)
            {
                case TzErrorLevel.Error: return MessageBoxIcon.Hand;
                case TzErrorLevel.Help: return MessageBoxIcon.Question;
                case TzErrorLevel.Information: return MessageBoxIcon.Asterisk;
                case TzErrorLevel.Warning: return MessageBoxIcon.Exclamation;
                case TzErrorLevel.Unknown: return MessageBoxIcon.Hand;
            }
            return MessageBoxIcon.None;
		}
	}


    public class TzErrorLevelAttribute : Attribute
    {
        public readonly TzErrorLevel Level;
        public TzErrorLevelAttribute(TzErrorLevel errorLevel)
        {
            Level = errorLevel;
        }
    }
}
