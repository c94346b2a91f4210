using System;

using ICSharpCode.SharpZipLib;

namespace IxtaVik.Archive.Zip
{
	/// <summary>
	/// Represents exception conditions specific to Zip archive handling.
	/// </summary>
	[Serializable]
	public class ZipException : SharpZipBaseException
	{
		/// <summary>
		/// Deserialization constructor 
		/// </summary>
		/// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo"/> for this constructor</param>
		/// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext"/> for this constructor</param>
		protected ZipException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ZipException"/> class with a specified error message.
		/// </summary>
		/// <param name="message">A message describing the exception.</param>
		public ZipException(string message) : base(message) {}

		/// <summary>
		/// ZipException Constructor
		/// </summary>
		public ZipException() {}

		/// <summary>
		///  Initializes a new instance of the <see cref="ZipException"/> class with
		///  a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">A message describing the exception.</param>
		/// <param name="exception">The exception that is the cause of the current exception.</param>
		public ZipException(string message, Exception exception) : base(message, exception) {}
	}
}
