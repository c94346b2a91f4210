using System.Runtime.InteropServices;

namespace Drarafen.Utils.Update10
{
	#region IVersionController10

	/// <summary>
	/// Dual COM interface with a fixed Guid. Registered clients bind to this Guid and to the member
	/// order, so new members go after the existing ones.
	/// </summary>
	[ComVisible(true)]
	[Guid("278829E0-86F6-42D3-BC17-60D7F95771EC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IVersionController10
	{
		/// <summary>
		/// InitController must be called first to set up citical update settings.
		/// </summary>
		void InitController(string appName, string referenceAssembly, bool useLocal, bool isPublisher, string localBaseUri);

		/// <summary>
		/// Run the controller once.
		/// </summary>
		/// <param name="closeOnInstall">true is the controlling application is to always terminate if an update is installed</param>
		/// <returns>true if
		/// 		closeOnInstall==false and the user indicates yes to close after or immediately installing
		/// 		  (in this scale the application continues running as normal and will
		/// 			need to pick up the lates version on a re-run)
		/// 		closeOnInstall==true and the update has been installed successfully
		/// 			(an exit command has been issued to the controlling app)
		/// 	false otherwise.</returns>
		bool RunOnce(bool closeOnInstall);

		/// <summary>
		/// Extended Init to include proxy setting
		/// </summary>
		void InitControllerEx(string appName, string referenceAssembly,
			bool useLocal, bool isPublisher, string localBaseUri,
			bool isProxy, string proxyHost, int proxyPort, bool isProxyCredentials, string proxyUser, string proxyPword);
	}

	#endregion

	#region ISupportController10

	/// <summary>
	/// Dual COM interface with its own fixed Guid. Changing the Guid or the signature breaks
	/// clients already compiled or registered against it.
	/// </summary>
	[ComVisible(true)]
	[Guid("6C7C2E59-88B3-439D-8B34-E668D9CE8E4E")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface ISupportController10
	{
		/// <summary>
		/// COM clients see this exact parameter list, so renaming or reordering parameters changes
		/// the contract.
		/// </summary>
		void LaunchRemoteDesktop(string filePath, string downloadUrl);
	}

	#endregion
}
