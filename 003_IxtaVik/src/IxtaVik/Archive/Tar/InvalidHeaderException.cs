using System;
using System.Runtime.Serialization;

using ICSharpCode.SharpZipLib.Tar;

namespace IxtaVik.Archive.Tar
{
	/// <summary>InvalidHeaderException is throw when TarHeader can't be populated.</summary>
	[Serializable]
	public class InvalidHeaderException : TarException
	{
		/// <summary>
		/// Needed so the exception can be rebuilt from serialized data, for example when it crosses
		/// an AppDomain boundary. Without it, deserialization fails.
		/// </summary>
		protected InvalidHeaderException(SerializationInfo information, StreamingContext context)
			: base(information, context)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="InvalidHeaderException"/> instance.</summary>
		public InvalidHeaderException()
		{
		}

		/// <summary>Initializes a new instance of the <see cref="InvalidHeaderException"/> instance.</summary>
		/// <param name="message">error message</param>
		public InvalidHeaderException(string message)
			: base(message)
		{
		}

		/// <summary>Initializes a new instance of the <see cref="InvalidHeaderException"/> instance.</summary>
		/// <param name="message">error message</param>
		/// <param name="exception">inner exception</param>
		public InvalidHeaderException(string message, Exception exception)
			: base(message, exception)
		{
		}
	}
}
