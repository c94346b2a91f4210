/*
 * Produces gzip output over a raw deflate stream: a ten-byte header is written lazily by the first
 * Write or by Finish, each uncompressed byte feeds a CRC-32 before deflation, and Finish appends
 * an eight-byte footer holding that CRC and the input length. Finish acts only once, and Close
 * calls it before closing the base stream when this stream owns it.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Checksum;
using IxtaVik.Archive.Zip;

namespace IxtaVik.Archive.GZip
{
	public class GZipOutputStream : ICSharpCode.SharpZipLib.Zip.Compression.Streams.DeflaterOutputStream
	{
		protected ICSharpCode.SharpZipLib.Checksum.Crc32 crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();

        private bool headerWritten_;

        private bool finished_;

        #region Constructors
		
		public GZipOutputStream(System.IO.Stream baseOutputStream): this(baseOutputStream, 4096)
		{}
		
		/// <summary>
		/// Level -1 is the deflater default, and true drops the zlib wrapper so raw deflate data
		/// sits between the gzip header and footer.
		/// </summary>
		public GZipOutputStream(System.IO.Stream baseOutputStream, int size): base(baseOutputStream, new ICSharpCode.SharpZipLib.Zip.Compression.Deflater(-1, true), size)
		{}

		#endregion
        
		public void SetLevel(int level)
		{
			// Store-only (0) and the default (-1) cannot be set through this method.
			if ( level < 1 )
				throw new ArgumentOutOfRangeException("level");
			
			deflater_.SetLevel(level);
		}
		
		public int GetLevel()
		{
			return deflater_.GetLevel();
		}

		public override void Write(byte[] buffer, int offset, int count)
		{
			if ( !headerWritten_ )
				WriteHeader();
			crc.Update(new ArraySegment<byte>(buffer, offset, count));
			base.Write (buffer, offset, count);
		}
		
		public override void Close()
		{
			try
			{
			  Finish();
			}
			finally
			{
				if ( IsStreamOwner )
					baseOutputStream_.Close();
			}
		}
		
		public override void Finish()
		{
			if ( finished_ )
				return;
			
			if ( !headerWritten_ )
				WriteHeader();
			
			base.Finish();
			
			// The int cast keeps the low 32 bits, which is the size modulo 2^32: 5368709120 bytes
			// is written as 1073741824.
			int totalin=(int)deflater_.TotalIn;
			int crcval=(int)(crc.Value & 0xFFFFFFFFL);
			
			byte[] gzipFooter;
			
			unchecked
			{
				// Both fields are little-endian, so a CRC of 0x12345678 is written as 78 56 34 12.
				gzipFooter=new byte[]
					{
						(byte) crcval, (byte) (crcval >> 8),
						(byte) (crcval >> 16), (byte) (crcval >> 24),
						
						(byte) totalin, (byte)(totalin >> 8),
						(byte) (totalin >> 16), (byte) (totalin >> 24)
					};				
			}
			
			// This is set before the footer is written, so a failed footer write is not retried by
			// a later Finish.
			finished_ = true;
			baseOutputStream_.Write(gzipFooter, 0, gzipFooter.Length);
		}

		private void WriteHeader()
		{
			if ( !headerWritten_ ) {
				
				headerWritten_=true;

				// The modification time is whole seconds from the Unix epoch to the local clock
				// time, not UTC.
				System.DateTime dt8 = DateTime.Now;
				System.DateTime dt9 = new DateTime(1970, 1, 1);
				// Ticks give back 100ns intervals
				int mod_time =(int)((dt8.Ticks-dt9.Ticks) / 10000000L);

				byte[] gzipHeader = new byte[]  { 
													// The two magic bytes
													0x1F, 0x8B,
													// The compression method
													8,
													// Flags
													0,
													// Modification time
													0,0,0,0,
													// Extra flags
													0,                      
													// OS 
													255
												};
				
				gzipHeader[4] = (byte) mod_time;
				gzipHeader[5] = (byte) (mod_time >> 8);
				gzipHeader[6] = (byte) (mod_time >> 16);
				gzipHeader[7] = (byte) (mod_time >> 24);

				baseOutputStream_.Write(gzipHeader, 0, gzipHeader.Length);
			}
		}
	}
}
