namespace IxtaVik.Archive.Zip
{
	/// <summary>
	/// Holds data pertinent to patching the size and CRC fields in a local header
	/// </summary>
	class EntryPatchData
	{
		/// <summary>
		/// Gets/sets the size patch position.
		/// </summary>
		public long SizePatchOffset
		{
			get { return sizePatchOffset_; }
			set { sizePatchOffset_ = value; }
		}
		
		/// <summary>
		/// Gets/sets the crc patch position.
		/// </summary>
		public long CrcPatchOffset
		{
			get { return crcPatchOffset_; }
			set { crcPatchOffset_ = value; }
		}
		
		#region Instance Fields
		/// <summary>
		/// These are stream positions inside the local header where the size and CRC fields are
		/// rewritten later.
		/// </summary>
		long sizePatchOffset_;
		long crcPatchOffset_;
		#endregion
	}

}
