using System.IO;
using System.Diagnostics;

namespace Drarafen.Utils.Update10
{
	/// <summary>Provided direct access to a variety of essential version-related assembly values</summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AssemblyAccessor
	{
		private FileVersionInfo m_fileInfo;

		/// <summary>Load reference object from named assembly file</summary>
		public AssemblyAccessor(string assemblyName)
		{
			// A relative name is resolved against the process's current working directory, not
			// against this assembly's location.
			string assemblyFullName = System.IO.Path.GetFullPath(assemblyName);
			if (!File.Exists(assemblyFullName))
				throw new FileNotFoundException();
			// Values come from the file's Win32 version resource. RunOnce parses ProductVersion
			// with System.Version, so it must be a dotted numeric string.
			m_fileInfo = FileVersionInfo.GetVersionInfo(assemblyFullName);
		}

		#region Accessors

		/// <summary>Get (reference) assembly name</summary>
		public string AssemblyTitle { get { return m_fileInfo.FileName; } }

		/// <summary>Get (reference) assembly primary version element</summary>
		public string AssemblyVersion { get { return m_fileInfo.ProductVersion; } }

		/// <summary>Get (reference) assembly description</summary>
		public string AssemblyDescription { get { return m_fileInfo.FileDescription; } }

		/// <summary>Get (reference) assembly product</summary>
		public string AssemblyProduct { get { return m_fileInfo.ProductName; } }

		/// <summary>Get (reference) assembly copyright</summary>
		public string AssemblyCopyright { get { return m_fileInfo.LegalCopyright; } }

		/// <summary>Get (reference) assembly company</summary>
		public string AssemblyCompany { get { return m_fileInfo.CompanyName; } }

		#endregion

	}
}
