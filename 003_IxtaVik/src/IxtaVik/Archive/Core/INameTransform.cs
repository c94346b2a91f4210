namespace IxtaVik.Archive.Core
{
	/// <summary>
	/// ZipNameTransform transforms names as per the Zip file naming convention.
	/// </summary>
	public interface INameTransform 
	{
		/// <summary>
		/// Given a file name determine the transformed value.
		/// </summary>
		string TransformFile(string name);

		/// <summary>
		/// Given a directory name determine the transformed value.
		/// </summary>
		string TransformDirectory(string name);
	}
}
