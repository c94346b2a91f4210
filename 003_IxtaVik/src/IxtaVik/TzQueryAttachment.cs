using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace IxtaVik
{
    public class TzQueryAttachment
    {
        /// <summary>
        /// Name of attachment
        /// </summary>
        public readonly string name;
        /// <summary>
        /// FileName of attachment
        /// </summary>
        public readonly string filePath;
        /// <summary>
        /// Size of binary data
        /// </summary>
        public int size;

        /// <summary>
        /// When true, disposing the owning query deletes the file at filePath. Read sets it for
        /// every received attachment.
        /// </summary>
        public bool removable;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of attachment</param>
        /// <param name="filePath">File name of attachment</param>
        public TzQueryAttachment(string name, string filePath)
        {
            this.name = name;
            this.filePath = filePath;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Name of attachment</param>
        /// <param name="filePath">File name of attachment</param>
        /// <param name="size">size of file</param>
        public TzQueryAttachment(string name, string filePath, int size)
        {
            this.name = name;
            this.filePath = filePath;
            this.size = size;
        }

        /// <summary>
        /// Copy attachment
        /// </summary>
        /// <returns>Copy of attachment</returns>
        public TzQueryAttachment Copy()
        {
            // Size is not copied. TzQueryAttachments.Add recomputes it from the file length.
            TzQueryAttachment attachmemt = new TzQueryAttachment(this.name, this.filePath);
            attachmemt.removable = this.removable;
            return attachmemt;
        }
    }

    public class TzQueryAttachments : IEnumerable
    {

#region Fields
        
        /// <summary>
        /// Количество файлов
        /// </summary>
        public byte Count
        {
            // Add stops at 255 entries, so the byte cast never wraps.
            get { return (byte)list.Count; }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public TzQueryAttachment this[int index]
        {
            get
            {
                // An out-of-range index returns null instead of throwing, and the name indexer
                // relies on this for unknown names.
                if(index < 0 || index > Count - 1) return null;
                else return list[index];
            }
        }

        /// <summary>
        /// Indexer
        /// </summary>
        public TzQueryAttachment this[string name]
        {
            get
            {
                int attachId = -1;
                if(Contains(name))
                {
                    // The hash stores list indexes. Clear is the only removal, so stored indexes
                    // stay valid.
                    attachId = (int)hash[name];
                }

                return this[attachId];
            }
        }

        private List<TzQueryAttachment> list;
        private TzQuery query;
        private Hashtable hash;
#endregion

#region Public members

        internal TzQueryAttachments(TzQuery query)
        {
            this.query = query;
            list = new List<TzQueryAttachment>();
            hash = new Hashtable();
        }
        /// <summary>
        /// Clear all attachments
        /// </summary>
        public void Clear()
        {
            list.Clear();
            hash.Clear();
        }

        /// <summary>
        /// Добавить файл
        /// </summary>
        /// <param name="attachment">Вложение</param>
        /// <returns>Удалось ли добавить файл</returns>
        public bool Add(TzQueryAttachment attachment)
        {
            bool result = false;
            // Максимальное количество приаттаченных файлов не более 255
            if (Count < 255
                && !hash.ContainsKey(attachment.name)
                && File.Exists(attachment.filePath))
            {
                int index = Count;

                list.Add(attachment);
                hash.Add(attachment.name, index);

                FileInfo fi = new FileInfo(attachment.filePath);
                // Size is fixed at add time and sent in the file header, so the file should not
                // change before sending.
                attachment.size = (int)fi.Length;
                
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Содержится ли файл в коллекции
        /// </summary>
        /// <param name="name">Имя вложения</param>
        /// <returns></returns>
        public bool Contains(string name)
        {
            return hash.ContainsKey(name);
        }

#endregion

        #region IEnumerable Members

        /// <summary>
        /// Получить enumerator всех объектов класса
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion
    }
}
