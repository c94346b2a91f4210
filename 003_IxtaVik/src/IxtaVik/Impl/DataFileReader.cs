/*
 * Reads a fixed-width payment data file as 128-character blocks and groups the blocks into payment
 * records. nextBlock reads one block, skipping up to two leading control bytes such as line
 * breaks, and requires it to start with '0' followed by a digit. nextPaymentRecord appends each
 * block whose two-digit type is above 1 to the record being built. A block of type 00 or 01 is
 * held back in the cache as the start of the next record. Once a read reaches end of file, the
 * stream is closed and hasNext returns false.
 */
using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace IxtaVik.Impl
{
    public class DataFileReader
    {
        System.IO.FileStream inStream;

        /// <summary>
        /// Holds the last block read. After a call returns a record, this is the already-read first
        /// block of the next record.
        /// </summary>
        string cache;
        /// <summary>
        /// Set only by nextBlock when a read returns zero bytes.
        /// </summary>
        bool isEOFReached;

        public DataFileReader(System.IO.FileInfo file)
        {
            inStream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read);
            cache = "";
        }

        public bool hasNext()
        {
            return !isEOFReached;
        }

        public string nextPaymentRecord()
        {
            StringBuilder buffer = new StringBuilder();

            string tempData = "";

            // The held-back block from the previous call opens this record; it is empty on the
            // first call.
            buffer.Append(cache);
            while ((tempData=nextBlock()) != null)
            {
                int i = System.Int32.Parse(tempData.Substring(0, 2));
                cache = tempData;
                // Example: blocks 01, 02, 03, 01 give a first record of 01+02+03 (384 characters).
                // The second 01 stays in the cache and opens the next call's buffer.
                if (i > 1 || buffer.ToString().Length == 0)
                {
                    // It is a .DTA file and the global sender record
                    // is empty then after the '02' value we have a '01'
                    // Thus we are extracting the '01' into
                    // the buffer what raises the length of the buffer from
                    // 128 to 256 and then an exception is thrown because
                    // of the incorrect record length!
                    buffer.Append(tempData);
                }
                else
                {
                    return buffer.ToString();
                }
            }

            // Reached at end of file. It returns whatever was gathered, which is an empty string
            // for an empty file.
            return buffer.ToString();
        }

        private string nextBlock()
        {
            // Each control byte found in the prefix lowers this count, so one more body byte is
            // read in its place.
            int recordPrefixLength = 2;

            byte[] recordPrefix = new byte[2];

                // A read of zero bytes here means end of file on a block boundary, which is the
                // normal end of input.
                int num = inStream.Read(recordPrefix, 0, recordPrefix.Length);

                if (num == 0) 
                    {
                        isEOFReached = true;

                        inStream.Close();
                        return null;
                    }

                // if we did not read enough bytes, then throw an IOException
                if (num != recordPrefix.Length)
                {
                    throw new IOException("Invalid record prefix length, data file corrupted");
                }

                // Bytes become chars with the same code, with no text decoding.
                char data1 = (char)recordPrefix[0];
                char data2 = (char)recordPrefix[1];
                
                StringBuilder val = new StringBuilder();

                if (char.GetUnicodeCategory(data1) != UnicodeCategory.Control) 
                {
                    val.Append(data1);
                }
                else
                {
                    recordPrefixLength--;
                }

                if (char.GetUnicodeCategory(data2) != UnicodeCategory.Control)
                {
                    val.Append(data2);
                }
                else
                {
                    recordPrefixLength--;
                }


                // Trace: two printable prefix bytes lead to reading 126 more bytes, one skipped
                // control byte to 127, and two to 128. The returned block is therefore always 128
                // characters long.
                byte[] buffer = new byte[128 - recordPrefixLength];

                num = inStream.Read(buffer, 0, buffer.Length);

                if (num == 0) 
                    {
                        isEOFReached = true;

                        inStream.Close();
                        return null;
                    }

                // if we did not read enough bytes, then throw an IOException
                if (num != buffer.Length)
                {
                    throw new IOException("Invalid record length, data file corrupted");
                }


                for(int i=0; i < buffer.Length; i++)
                {
                    val.Append ((char) (buffer[i]));
                }

                // Every block must begin with a two-digit type starting with '0'.
                // nextPaymentRecord then parses those two characters as the block type.
                if (!char.IsDigit(val[0]) ||
                    !char.IsDigit(val[1]) || val[0] != '0')
                {
                    throw new IOException("Corrupted data file: [" + val.ToString() + "]");
                }

                return val.ToString();
        }
    }
}
