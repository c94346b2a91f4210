/*
 * Defines plugin attributes. TzStringAttribute holds text for an enum value to be localized, and
 * TzUpdateFileGroupAttribute lists file names and masks and tests whether an archive file name
 * matches any of them.
 */
using System;

namespace IxtaVik
{
	/// <summary>
	/// Allow to localize enum values.
	/// Use together with TzLocalization
	/// </summary>
	public class TzStringAttribute : Attribute
	{
		public readonly string Text;
		public TzStringAttribute(string text)
		{
			Text = text;
		}
	}

    /// <summary>
    /// Determines items in archive that belong to plugin
    /// </summary>
    public class TzUpdateFileGroupAttribute : Attribute
    {
        private string[] m_registeredFiles;

        public TzUpdateFileGroupAttribute(params string[] registeredFiles)
        {
            m_registeredFiles = registeredFiles;
        }

        /// <summary>
        /// Compares lowercased, trimmed names and skips empty masks; an empty file name never
        /// matches. Without checkExtensionPattern, only an exact name match counts.
        /// </summary>
        public bool IsFileBelong(string fileName, bool checkExtensionPattern)
        {
            fileName = fileName.ToLower().Trim();
            foreach (string mask in m_registeredFiles)
            {
                string maskTrim = mask.ToLower().Trim();
                if (maskTrim.Length > 0 && fileName.Length > 0)
                {
                    // A mask starting with "*." matches any file with the same extension; for
                    // example, *.xml matches report.xml.
                    if (checkExtensionPattern && maskTrim.IndexOf("*.") == 0 &&
                        System.IO.Path.GetExtension(maskTrim) == System.IO.Path.GetExtension(fileName))
                    {
                        return true;    // file extension is matching
                    }
                    if (maskTrim == fileName)
                    {
                        return true;    // exact file name
                    }
                    // Otherwise, the text before the first * must begin the file name, and the
                    // mask's extension must be absent, equal to ".*", or equal to the file's
                    // extension. For example, data*.xml matches data_01.xml but not data_01.txt,
                    // while data* matches any name starting with data.
                    if (checkExtensionPattern && maskTrim.IndexOf("*") != -1)
                    {
                        string maskSerie = maskTrim.Substring(0, maskTrim.IndexOf("*"));
                        string maskExtension = System.IO.Path.GetExtension(maskTrim);
                        
                        if (fileName.IndexOf(maskSerie) == 0)
                        {
                            // file name serie is recognized
                            if (maskExtension.Length == 0)
                            {
                                return true; // no extension is required
                            }
                            if (maskExtension == ".*")
                            {
                                return true; // no extension is required
                            }
                            if (maskExtension == System.IO.Path.GetExtension(fileName))
                            {
                                return true; // extension is required and matching
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
