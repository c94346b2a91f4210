using System;

namespace IxtaVik.Archive.Zip
{
	#region Enumerations

	/// <summary>
	/// Defines the contents of the general bit flags field for an entry.
	/// </summary>
	/// <remarks>
	/// The general big flags field is defined as follows.
	/// 
	/// Bit Description
	/// ---	-----------
	/// 0	If set, the file is encrypted.
	/// 1	Only used if bit 0 is set.  If bit 1 is set then some form of special compression more specialised than
	///		normal deflation is used.  If clear normal deflation is used.
	///	2	Only used if bit 0 is set.  Used with Imploding (Not currently supported)
	/// 3	If set the crc, size and compressed size fields in the header are invalid and actual values are stored in a
	///     data descriptor immediately after the compressed data.
	/// 4	Reserved for future use by PKWARE.
	/// 5	If set the entry is compressed patched data.
	///	6	If set strong encryption as described by the Strong encryption specification is used.  Bit 0 must also be set.
	/// 7	Currently unused.
	///	8	Currently unused.
	///	9	Currently unused.
	///	10	Currently unused.
	///	11	If set, the filename and comment fields will be treated as being encoded with UTF-8.
	///	12	Currently unused.
	///	13	Used when encrypting the Central Directory to indicate selected data values in the Local Header are masked to
	///		hide their actual values.  
	///	14	Reserved by PKWare for Alternate Streams
	///	15 Reserved by PKWare.
	///	
	/// </remarks>
	[Flags]
	public enum GeneralBitFlags
	{
		/// <summary>
		/// Mask to indicate if an entry is encrypted
		/// </summary>
		Encrypted = 0x0001,
		/// <summary>
		/// If this bit is set, 8k sliding window is used.  Otherwise 4k sliding window is used.
		/// </summary>
		Method = 0x0006,
		/// <summary>
		/// If set a header descriptor is present containing CRC, size and compressed size
		/// </summary>
		Descriptor = 0x0008,
		/// <summary>
		/// Reserved by PkWare
		/// </summary>
		ReservedPKware4 = 0x0010,
		/// <summary>
		/// If set entry is coded with the PatchDescriptor
		/// </summary>
		Patched = 0x0020,
		/// <summary>
		/// If set strong encryption is used.
		/// </summary>
		StrongEncryption = 0x0040,
		/// <summary>
		/// Reserved
		/// </summary>
		Unused7 = 1 << 7,
		/// <summary>
		/// Reserved
		/// </summary>
		Unused8 = 1 << 8,
		/// <summary>
		/// Reserved
		/// </summary>
		Unused9 = 1 << 9,
		/// <summary>
		/// Reserved
		/// </summary>
		Unused10 = 1 << 10,
		/// <summary>
		/// Language encoding flag (EFS)
		/// </summary>
		UnicodeText = 1 << 11,
		/// <summary>
		/// Enhanced compress (not supported)
		/// </summary>
		EnhancedCompress = 1 << 12,
		/// <summary>
		/// Masks fields in SELF
		/// </summary>
		HeaderMasked = 1 << 13,
		/// <summary>
		/// Reserved by PkWare
		/// </summary>
		ReservedPkware14 = 1 << 14,
		/// <summary>
		/// Reserved by PkWare
		/// </summary>
		ReservedPkware15 = 1 << 15
	}
	#endregion

	/// <summary>
	/// The possible ways of <see cref="CompressionMethod">compressing</see> files for inclusion in archives.
	/// </summary>
	public enum CompressionMethod	: int
	{
		/// <summary>
		/// No compression at all.
		/// </summary>
		Stored            = 0,
		
		/// <summary>
		/// Compressed using the 'Deflate' algorithm.
		/// </summary>
		Deflated          = 8,
		
		/// <summary>
		/// Compressed using the 'Deflate64' algorithm
		/// </summary>
		Deflate64         = 9,
		
		/// <summary>
		/// BZip2 algorithm
		/// </summary>
		BZip2			  = 11,
		
		/// <summary>
		/// WinZip special for AES encryption, do not use this method under normal conditions
		/// </summary>
		WinZipAES         = 99
	}

	/// <summary>
	/// Encryption algorithm for aes encrypted entries.
	/// </summary>
	public enum EncryptionAlgorithm
	{
		/// <summary>
		/// No encryption.
		/// </summary>
		None   = 0,

		/// <summary>
		/// Standard 2 key Pkzip encryption.
		/// </summary>
		PkzipClassic = 1,

		/// <summary>
		/// DES encryption
		/// </summary>
		Des     = 0x6601,

		/// <summary>
		/// 40 bit RC2 variant.
		/// </summary>
		RC2 = 0x6602,

		/// <summary>
		/// Triple DES encryption with 168 bit keys.
		/// </summary>
		TripleDes168 = 0x6603,

		/// <summary>
		/// Triple DES encryption with 112 bit keys.
		/// </summary>
		TripleDes112 = 0x6609,
		
		/// <summary>
		/// AES 128
		/// </summary>
		Aes128  = 0x660e,

		/// <summary>
		/// AES 192
		/// </summary>
		Aes192  = 0x660f,

		/// <summary>
		/// AES 256
		/// </summary>
		Aes256  = 0x6610,

		/// <summary>
		/// RC2 corrected to work irrespective of key size.
		/// </summary>
		RC2Corrected = 0x6702,

		/// <summary>
		/// Blowfish algorithm fro 64 bit block size.
		/// </summary>
		Blowfish = 0x6720,

		/// <summary>
		/// Twofish algorithms.
		/// </summary>
		Twofish = 0x6721,

		/// <summary>
		/// RC4 streaming cipher.
		/// </summary>
		RC4  = 0x6801,

		/// <summary>
		/// Unknown algorithm especially for AES-CTR algorithm used in WinZip
		/// </summary>
		Unknown = 0xffff
	}

	/// <summary>
	/// Defines how file updates should be performed.
	/// </summary>
	public enum FileUpdateMode
	{
		/// <summary>
		/// Perform all updates on temporary files ensuring that the original file is saved.
		/// </summary>
		Safe,
		/// <summary>
		/// Update the archive directly, which is faster but less safe.
		/// </summary>
		Direct
	}
}
