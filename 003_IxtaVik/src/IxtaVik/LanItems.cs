using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace IxtaVik
{
	/// <summary>
	/// Enumerates the servers of one ServerType, filtered by DomainName, which stays null unless
	/// set.
	/// </summary>
	public class LanItems : IEnumerable
	{
		private ServerType serverType;
    private string domainName;

		public ServerType Type
		{
			get{ return serverType; }
			set{serverType = value; }
		}
		
    public string DomainName
    {
      get { return domainName; }
      set { domainName = value; }
    }
    /// <summary>
		/// The default constructor. Assumes server type to be none.
		/// </summary>
		public LanItems()
		{
			Type = ServerType.None;
    }

		/// <summary>
		/// Overloaded constructor, allows setting ServerType.
		/// </summary>
		/// <param name="aServerType">The Server Type of which to get members</param>
		public LanItems(ServerType aServerType)
		{
			Type = aServerType;
		}

		/// <summary>
		/// IEnumerator interface. Returns new LanEnum every time called. Required to implement the foreach construct.
		/// </summary>
		/// <returns>The Network enumerator. Usually used with foreach</returns>
		public IEnumerator GetEnumerator()
		{
			// Each call makes a new enumerator, so separate foreach loops never share a position.
			return new LanEnumerator(serverType, domainName);
		}

		/// <summary>
		/// Gets the ServerType of a particular Server.
		/// </summary>
		/// <param name="serverName">The Name of the Server in question</param>
		/// <returns>The ServerType of the server</returns>
		public static ServerType GetServerType(string serverName)
		{
			// Server type variable
			ServerType serverType = ServerType.None;

			// call NetServerGetInfo, level 101
			IntPtr serverInfoPtr = IntPtr.Zero;
			// Level 101 asks for a SERVER_INFO_101 block, which the API allocates. A return of 0
			// means success.
			uint returnValue = NetBiosAPI.NetServerGetInfo( serverName, 101, 
				ref serverInfoPtr );

			// If successful, get type from returned structure 
			// and free memory
			if( returnValue == 0 )
			{
				serverType = (ServerType)((NetBiosAPI.SERVER_INFO_101)
					Marshal.PtrToStructure(serverInfoPtr,
					typeof(NetBiosAPI.SERVER_INFO_101))).dwType;
				// The buffer was allocated by the network API, so it has to be released with
				// NetApiBufferFree and not by the managed heap.
				NetBiosAPI.NetApiBufferFree(serverInfoPtr);
				serverInfoPtr = IntPtr.Zero;
			}
			// If the call fails, ServerType.None is returned.
			return serverType;
		}

	}
}
