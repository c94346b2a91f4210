/*
 * Keeps one shared map from enum IDs to access items so callers can ask whether an item may be
 * used. Fill stores items in the shared Instance, each ID pointing at the last item that listed
 * it, then raises AccessUpdated; Accessed looks up each of an item's IDs in that map. Reset
 * empties the map without raising the event.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
	public class TzAccessManager
	{
        public TzAccessManager()
		{
		}

        public void Reset()
        {
            m_itemsHash.Clear();
        }

        public void RefreshItems(List<ITzAccessItem> items)
        {
            foreach (ITzAccessItem item in items)
            {
                foreach (Enum id in item.ItemEnums)
                {
                    // Hashtable.Add throws on an existing key, so the old entry is dropped first;
                    // if two items list the same ID, the later one wins.
                    if (m_itemsHash.Contains(id)) m_itemsHash.Remove(id);
                    m_itemsHash.Add(id, item);
                }
            }
        }

        public bool IsAccessed(ITzAccessItem item)
        {
            foreach (Enum id in item.ItemEnums)
            {
                // IDs absent from the map are skipped, so an item with none of its IDs filled
                // counts as accessed.
                if (m_itemsHash.Contains(id))
                {
                    if (!(m_itemsHash[id] as ITzAccessItem).Accessed)
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Вызывает обновление сформированных внутри dll ак-е на навигаторе и редакторе
        /// </summary>
        private void OnAccessUpdated()
        {
            // Called only from Fill, after all items are stored.
            if (eventAccessUpdated != null) eventAccessUpdated();
        }

        public static TzAccessManager Instance
        {
            get { return m_instance; }
        }

        public static bool Accessed(ITzAccessItem item)
		{
            return Instance.IsAccessed(item);
        }

        public static void Fill(List<ITzAccessItem> items)
        {
            Instance.RefreshItems(items);
            Instance.OnAccessUpdated();
        }

        private static TzAccessManager m_instance = new TzAccessManager();

        /// <summary>
        /// Сворачиваный через хэш метод перебора объектов на доступ к ним пользователя
        /// </summary>
        private System.Collections.Hashtable m_itemsHash = new System.Collections.Hashtable();

        /// <summary>
        /// Событие, вызываемое при обновлении данных об ак-е
        /// </summary>
        public event NullEventHandler AccessUpdated
        {
            add
            {
                lock (this)
                {
                    eventAccessUpdated += value;
                }
            }
            remove
            {
                lock (this)
                {
                    eventAccessUpdated -= value;
                }
            }
        }
        private NullEventHandler eventAccessUpdated;
    }
}
