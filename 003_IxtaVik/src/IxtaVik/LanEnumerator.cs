using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace IxtaVik
{
	/// <summary>
	/// Server types as reported by the LAN Manager API (SV_TYPE_* values).
	/// </summary>
	[Flags]
	public enum ServerType : uint
	{
		None = 0
	}

	/// <summary>
	/// netapi32 calls used for LAN browsing.
	/// </summary>
	public class NetBiosAPI
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SERVER_INFO_100
		{
			public uint dwPlatformId;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszServerName;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public struct SERVER_INFO_101
		{
			public uint dwPlatformId;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszServerName;
			public uint dwVersionMajor;
			public uint dwVersionMinor;
			public uint dwType;
			[MarshalAs(UnmanagedType.LPWStr)]
			public string lpszComment;
		}

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
		public static extern uint NetServerGetInfo(string serverName, int level, ref IntPtr bufPtr);

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
		public static extern uint NetServerEnum(string serverName, int level, ref IntPtr bufPtr, int prefMaxLen,
			ref int entriesRead, ref int totalEntries, uint serverType, string domain, IntPtr resumeHandle);

		[DllImport("netapi32.dll")]
		public static extern uint NetApiBufferFree(IntPtr buffer);
	}

	/// <summary>
	/// Enumerates the names of the servers of one ServerType in a domain (null: the primary
	/// domain). The list is read once, when the enumerator is made.
	/// </summary>
	public class LanEnumerator : IEnumerator
	{
		private ArrayList names = new ArrayList();
		private int position = -1;

		public LanEnumerator(ServerType serverType, string domainName)
		{
			IntPtr bufPtr = IntPtr.Zero;
			int entriesRead = 0;
			int totalEntries = 0;
			// -1 (MAX_PREFERRED_LENGTH) lets the API allocate what it needs.
			uint returnValue = NetBiosAPI.NetServerEnum(null, 100, ref bufPtr, -1,
				ref entriesRead, ref totalEntries, (uint)serverType, domainName, IntPtr.Zero);
			if (returnValue == 0)
			{
				int size = Marshal.SizeOf(typeof(NetBiosAPI.SERVER_INFO_100));
				for (int i = 0; i < entriesRead; i++)
				{
					NetBiosAPI.SERVER_INFO_100 info = (NetBiosAPI.SERVER_INFO_100)Marshal.PtrToStructure(
						new IntPtr(bufPtr.ToInt64() + i * size), typeof(NetBiosAPI.SERVER_INFO_100));
					names.Add(info.lpszServerName);
				}
			}
			if (bufPtr != IntPtr.Zero)
				NetBiosAPI.NetApiBufferFree(bufPtr);
		}

		public object Current
		{
			get { return names[position]; }
		}

		public bool MoveNext()
		{
			position++;
			return position < names.Count;
		}

		public void Reset()
		{
			position = -1;
		}
	}
}
