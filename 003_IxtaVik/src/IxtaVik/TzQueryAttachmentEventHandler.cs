using System.IO;

namespace IxtaVik
{
	/// <summary>
	/// Summary description for TzQueryAttachmentEventHandler.
	/// </summary>
	public delegate void TzQueryAttachmentEventHandler(TzQueryAttachment attachment, Stream stream);
}
