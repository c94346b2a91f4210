/*
 * Keeps one process-wide TzLocalization that maps string IDs to text and tooltip pairs and pushes
 * that text into registered UI objects. Objects implementing ITzLocalization register under their
 * LocalizationID. Objects sharing an ID are chained through LinkPrev and LinkNext, and the chain
 * head is stored in hashRegisteredStrings, so LocalizeString updates every object of an ID in one
 * walk. Strings and languages are imported from a DataSet and saved or loaded as one XML file per
 * language name. Static events report registrations, text changes and batch passes, and a timer
 * flashes a selected object's bounds.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.CompilerServices;

namespace IxtaVik
{
    public class TzLocalization : IDisposable
    {
        #region Data

        /// <summary>
        /// The events are static, so handlers attach without the instance; each On... method raises
        /// its event only when there are subscribers.
        /// </summary>
        public static event EventHandler BeginLocalization;
        public static event EventHandler EndLocalization;
        public static event TzLocalizationInfoEventHadler LocalizationStringChanged;
        public static event TzLocalizationEventHadler SelectedLocalization;
        public static event TzLocalizationEventHadler RegisteredObject;
        public static event TzLocalizationInfoEventHadler RegisteredString;
        public static event TzLocalizationEventHadler UnregisteredObject;
        public static event TzLocalizationInfoEventHadler UnregisteredString;

        /// <summary>
        /// The timer and counters drive the on-screen flashing in Timer_Tick; m_countTicks is the
        /// number of full on/off cycles before it stops.
        /// </summary>
        private Timer m_Timer = null;
        private ITzLocalization m_LocalizationObject = null;
        private TzLocalizationLanguage m_language = null;
        private bool m_counterState = false;
        private int m_counterTicks = 0;
        private int m_countTicks = 5;
        private TzLocalizationInfoComparer m_comparer = null;
        private List<TzLocalizationLanguage> m_Languages = null;
        /// <summary>
        /// hashStrings maps a string ID to its TzLocalizationInfo. hashRegisteredStrings maps a
        /// string ID to the head of its chain of registered objects.
        /// </summary>
        private Hashtable hashStrings = null;
        private Hashtable hashRegisteredStrings = null;

        #endregion

        #region Singleton design pattern

        /// <summary>
        /// Built by the static initializer. At that point m_Instance is still null, so Init's guard
        /// passes; any later construction throws.
        /// </summary>
        private static TzLocalization m_Instance = new TzLocalization();

        public static TzLocalization Instance
        {
            get
            {
                return m_Instance;
            }
        }

        #endregion

        #region Constructors and Destructors

        private TzLocalization()
        {
            Init();
        }

        /// <summary>
        /// Dispose(false) skips Done, which only an explicit Dispose reaches.
        /// </summary>
        ~TzLocalization()
        {
            Dispose(false);
        }

        #endregion

        #region Global Functions

        private void Init()
        {
            if (m_Instance != null)
            {
                throw new Exception("One instance allow only");
            }

            // A Windows Forms timer raises Tick on the UI thread, here every 200 ms.
            m_Timer = new Timer();
            m_Timer.Interval = 200;
            m_Timer.Tick += new EventHandler(Timer_Tick);

            m_comparer = new TzLocalizationInfoComparer();
            m_Languages = new List<TzLocalizationLanguage>();
            hashStrings = new Hashtable();
            hashRegisteredStrings = new Hashtable();
        }

        private void Done()
        {
        }

        private TzLocalizationLanguage FindLanguageByID(int languageID)
        {
            foreach (TzLocalizationLanguage item in m_Languages)
            {
                if (item.languageID == languageID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// The bounds are compared with the cursor's screen position, so LocalizationBounds must be
        /// in screen coordinates.
        /// </summary>
        private bool LocalizationContains(ITzLocalization obj, Point ScreenPoint)
        {
            return obj.LocalizationBounds.Contains(ScreenPoint);
        }

        /// <summary>
        /// Grows the rectangle by 2 pixels on each side, shifts it by 1 pixel, then inverts it with
        /// yellow. Drawing the same rectangle twice restores the screen, which Timer_Tick relies
        /// on.
        /// </summary>
        private void LocalizationShow(Rectangle rect)
        {
            rect.Inflate(2, 2);
            rect.Offset(1, 1);
            ControlPaint.FillReversibleRectangle(rect, Color.Yellow);
        }

        #endregion

        #region EventHandler

        private void OnBeginLocalization(EventArgs args)
        {
            if (BeginLocalization != null)
            {
                BeginLocalization(this, args);
            }
        }

        private void OnEndLocalization(EventArgs args)
        {
            if (EndLocalization != null)
            {
                EndLocalization(this, args);
            }
        }

        private void OnRegisteredString(TzLocalizationInfo localization)
        {
            if (RegisteredString != null)
            {
                RegisteredString(localization);
            }
        }

        private void OnUnregisteredString(TzLocalizationInfo localization)
        {
            if (UnregisteredString != null)
            {
                UnregisteredString(localization);
            }
        }

        private void OnRegisteredObject(ITzLocalization obj)
        {
            if (RegisteredObject != null)
            {
                RegisteredObject(obj);
            }
        }

        private void OnUnregisteredObject(ITzLocalization obj)
        {
            if (UnregisteredObject != null)
            {
                UnregisteredObject(obj);
            }
        }

        private void OnLocalizationStringChanged(TzLocalizationInfo localization)
        {
            if (LocalizationStringChanged != null)
            {
                LocalizationStringChanged(localization);
            }
        }

        private void OnSelectedLocalization(ITzLocalization obj)
        {
            if (SelectedLocalization != null)
            {
                SelectedLocalization(obj);
            }
        }

        #endregion

        #region Save/Load

        /// <summary>
        /// Replaces all strings with the rows of the DataSet's localization table, then relocalizes
        /// every registered object. A duplicate stringID makes Hashtable.Add throw and leaves the
        /// table partly filled.
        /// </summary>
        public void ImportLocalizations(DataSet ds)
        {
            hashStrings.Clear();

            TzDataTable dt = new TzDataTable(TzTable.Localization, ds);
            if (dt != null)
            {
                TzLocalizationInfo strInfo;
                foreach (TzDataRow dr in dt.Rows)
                {
                    strInfo = new TzLocalizationInfo(
                                dr[TzLocalizationFilter.stringID].IntValue,
                                dr[TzLocalizationFilter.text].StringTrimValue,
                                dr[TzLocalizationFilter.tooltip].StringTrimValue
                                );

                    hashStrings.Add(strInfo.StringID, strInfo);
                }
            }
            LocalizeAll();
        }

        /// <summary>
        /// Rebuilds the language list. The current language becomes the last row whose ID equals
        /// defLanguageID, or simply the last row when defLanguageID is -1, or null when nothing
        /// matches. m_language is set directly, so no relocalization runs here.
        /// </summary>
        public void ImportLocLanguages(DataSet ds, int defLanguageID)
        {
            m_language = null;
            TzDataTable dt = new TzDataTable(TzTable.LocLanguage, ds);
            Languages.Clear();
            TzLocalizationLanguage item;
            foreach (TzDataRow dr in dt.Rows)
            {
                item = new TzLocalizationLanguage(
                    dr[TzLocLanguageFilter.locLanguageID].IntValue,
                    dr[TzLocLanguageFilter.name].StringTrimValue);

                Languages.Add(item);
                if (item.languageID == defLanguageID || defLanguageID == -1)
                {
                    m_language = item;
                }
            }
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so Save, Load, Register and
        /// Unregister never run at the same time. Any existing "&lt;name&gt;.xml" under the
        /// localization path is deleted and rewritten with its schema. The method returns false
        /// when no language is current or when any step throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Save()
        {
            if (TzLocalization.Instance.CurrentLanguage == null)
            {
                return false;
            }

            try
            {
                string fileName = TzLocalization.Instance.CurrentLanguage.name;
                string path = Path.Combine(TzTypesSettings.LocalizationPath, fileName + ".xml");
                if (File.Exists(path))
                {
                    TzUtils.DeleteFile(path);
                }

                DataSet ds = TzLocalization.Instance.ExportLocalizations();
                ds.WriteXml(path, XmlWriteMode.WriteSchema);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads "&lt;language&gt;.xml" from the localization path. With -1, the last language row
        /// becomes current; the strings are then imported and everything is relocalized. Returns
        /// false when the file is missing or reading fails.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Load(string language) // Gesamte Locsammlung
        {
            try
            {
                string path = Path.Combine(TzTypesSettings.LocalizationPath, language + ".xml");

                if (File.Exists(path))
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(path);
                    TzLocalization.Instance.ImportLocLanguages(ds, -1);
                    TzLocalization.Instance.ImportLocalizations(ds);
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
            return false;
        }

        #endregion

        #region Export

        /// <summary>
        /// Writes one localization row per known string, ordered by ID through Strings, each with a
        /// fresh Guid as row key and the current language's ID. A single language row follows. A
        /// current language must be set, because CurrentLanguage is dereferenced.
        /// </summary>
        private DataSet ExportLocalizations()
        {
            DataSet ds = new DataSet("Localization");

            TzDataTable dt = new TzDataTable(TzTable.Localization);

            TzDataRow dr;
            foreach (TzLocalizationInfo item in Strings)
            {
                dr = dt.NewRow();

                dr[TzLocalizationFilter.localizationID].Value = System.Guid.NewGuid();
                dr[TzLocalizationFilter.stringID].Value = item.StringID;
                dr[TzLocalizationFilter.text].Value = item.Text;
                dr[TzLocalizationFilter.tooltip].Value = item.ToolTipText;
                dr[TzLocalizationFilter.locLanguageFID].Value = CurrentLanguage.languageID;

                dt.Rows.Add(dr);
            }

            ds.Tables.Add(dt.Export());
            dt = new TzDataTable(TzTable.LocLanguage);
            dr = dt.NewRow();

            dr[TzLocLanguageFilter.locLanguageID].Value = CurrentLanguage.languageID;
            dr[TzLocLanguageFilter.name].Value = CurrentLanguage.name;

            dt.Rows.Add(dr);
            ds.Tables.Add(dt.Export());

            return ds;
        }

        #endregion

        #region User Functions

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Register(ITzLocalization LocalizationObject)
        {
            return Instance.RegisterString(LocalizationObject);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public static bool Unregister(ITzLocalization LocalizationObject)
        {
            return Instance.UnregisterString(LocalizationObject);
        }

        #region Localization.10

        /// <summary>
        /// IDs of zero or below are rejected. A new ID starts a chain with this object as head.
        /// Otherwise the object is appended at the tail, unless it is already in the chain, which
        /// returns false. With a current language the text is applied at once. RegisteredString
        /// fires only for a new ID, while RegisteredObject fires on every successful registration.
        /// </summary>
        public bool RegisterString(ITzLocalization localizationString)
        {
            bool uniquely = false;
            bool thereisobject = false;
            ITzLocalization objectLocalization = null;

            int key = localizationString.LocalizationID;
            if (key <= 0)
            {
                return false;
            }

            thereisobject = true;
            if (!hashRegisteredStrings.Contains(key))
            {
                localizationString.LinkPrev = null;
                localizationString.LinkNext = null;

                lock (hashRegisteredStrings.SyncRoot)
                {
                    hashRegisteredStrings.Add(key, localizationString);
                }

                uniquely = true;
            }
            else
            {
                objectLocalization = (ITzLocalization)hashRegisteredStrings[key];

                // Walks to the tail, comparing each node with the object. The tail is compared
                // after the loop, because the loop stops before checking it.
                while (objectLocalization.LinkNext != null)
                {
                    if (objectLocalization == localizationString)
                    {
                        return false;
                    }
                    else
                    {
                        objectLocalization = objectLocalization.LinkNext;
                    }
                }

                if (objectLocalization == localizationString)
                {
                    return false;
                }

                objectLocalization.LinkNext = localizationString;
                localizationString.LinkPrev = objectLocalization;
                localizationString.LinkNext = null;
            }

            if (CurrentLanguage != null)
            {
                LocalizeString(key);
            }

            // For a positive ID, GetLocalization creates and stores an empty entry when the ID is
            // unknown, so the event always gets a non-null info.
            TzLocalizationInfo registeredLocalization = GetLocalization(key);

            if (uniquely)
            {
                OnRegisteredString(registeredLocalization);
            }

            if (thereisobject)
            {
                OnRegisteredObject(localizationString);
            }

            return true;
        }

        /// <summary>
        /// Finds the object in its ID's chain and unlinks it, with four cases. The only node
        /// removes the ID from the table; the tail clears its predecessor's link; the head makes
        /// its successor the new stored head; a middle node joins its neighbours. Returns false for
        /// IDs of zero or below and for objects not in the chain.
        /// </summary>
        public bool UnregisterString(ITzLocalization localizationString)
        {
            bool uniquely = false;
            bool thereisobject = false;

            int key = localizationString.LocalizationID;
            bool isRegistered = false;

            if (key <= 0)
            {
                return false;
            }

            ITzLocalization objectLocalization = (ITzLocalization)hashRegisteredStrings[key];

            while (objectLocalization != null)
            {
                if (objectLocalization == localizationString)
                {
                    isRegistered = true;
                    break;
                }

                objectLocalization = objectLocalization.LinkNext;
            }
            if (!isRegistered)
            {
                return false;
            }

            thereisobject = true;
            if (objectLocalization.LinkPrev == null && objectLocalization.LinkNext == null)
            {
                lock (hashRegisteredStrings.SyncRoot)
                {
                    hashRegisteredStrings.Remove(key);
                }

                uniquely = true;
            }
            else if (objectLocalization.LinkPrev != null && objectLocalization.LinkNext == null)
            {
                objectLocalization.LinkPrev.LinkNext = null;
            }
            else if (objectLocalization.LinkPrev == null && objectLocalization.LinkNext != null)
            {
                lock (hashRegisteredStrings.SyncRoot)
                {
                    hashRegisteredStrings[key] = objectLocalization.LinkNext;
                }
                objectLocalization.LinkNext.LinkPrev = null;
            }
            else
            {
                objectLocalization.LinkPrev.LinkNext = objectLocalization.LinkNext;
                objectLocalization.LinkNext.LinkPrev = objectLocalization.LinkPrev;
            }

            // The removed object's links are cleared so that it can later be registered again as a
            // fresh node.
            localizationString.LinkPrev = null;
            localizationString.LinkNext = null;

            TzLocalizationInfo unregistered = GetLocalization(key);

            if (uniquely)
            {
                OnUnregisteredString(unregistered);
            }

            if (thereisobject)
            {
                OnUnregisteredObject(objectLocalization);
            }

            return true;
        }
        #endregion

        #endregion

        #region Get/Set

        public TzLocalizationInfo this[int stringID]
        {
            get
            {
                return GetLocalization(stringID);
            }
        }

        /// <summary>
        /// With withEmpty true, an unknown ID returns null and nothing is stored. With false, an
        /// empty info is returned, and for positive IDs it is stored, so later lookups and exports
        /// see it.
        /// </summary>
        public TzLocalizationInfo GetLocalization(int stringID, bool withEmpty)
        {
            TzLocalizationInfo localization = (TzLocalizationInfo)hashStrings[stringID];
            if (localization == null && !withEmpty)
            {
                localization = new TzLocalizationInfo(stringID, "", "");

                if (stringID > 0)
                {
                    hashStrings.Add(stringID, localization);
                }
            }
            return localization;

        }

        public TzLocalizationInfo GetLocalization(int stringID)
        {
            return GetLocalization(stringID, false);
        }

        /// <summary>
        /// Copies the text into the stored info object, creating it if needed, rather than storing
        /// the passed object. It then pushes the new text to every object registered under that ID.
        /// </summary>
        public void SetLocalization(TzLocalizationInfo localization)
        {
            TzLocalizationInfo LocalizationInfo = GetLocalization(localization.StringID);
            LocalizationInfo.Text = localization.Text;
            LocalizationInfo.ToolTipText = localization.ToolTipText;

            LocalizeString(localization.StringID);
        }

        #endregion

        #region Localization

        /// <summary>
        /// Holds the registration lock for the whole pass, and the same thread re-enters it inside
        /// RegisteredObjects. Every chained object is listed, so an ID shared by three objects is
        /// localized three times, each time updating the whole chain.
        /// </summary>
        public void LocalizeAll()
        {
            OnBeginLocalization(EventArgs.Empty);

            lock (hashRegisteredStrings.SyncRoot)
            {
                foreach (ITzLocalization item in RegisteredObjects)
                {
                    LocalizeString(item.LocalizationID);
                }
            }
            OnEndLocalization(EventArgs.Empty);
        }

        public void LocalizeString(int stringID)
        {
            TzLocalizationInfo Localization = GetLocalization(stringID);
            if (Localization == null)
            {
                throw new Exception("Localization string not registered");
            }

            // Walks the chain from its head and passes text and tooltip through
            // TzFormat.CreateText with no values, then raises LocalizationStringChanged once.
            for (ITzLocalization localizationObject = (ITzLocalization)hashRegisteredStrings[stringID]; localizationObject != null; localizationObject = localizationObject.LinkNext)
            {
                localizationObject.Localize(TzFormat.CreateText(Localization.Text), TzFormat.CreateText(Localization.ToolTipText));
            }
            OnLocalizationStringChanged(Localization);
        }

        /// <summary>
        /// Uses withEmpty true, so an unknown ID falls back to defaultText without adding an entry.
        /// A known ID uses its stored text even when that text is empty.
        /// </summary>
        public static string CreateText(int stringID, string defaultText, params object[] values)
        {
            TzLocalizationInfo Localization = TzLocalization.Instance.GetLocalization(stringID, true);
            string text = Localization == null ? defaultText : Localization.Text;

            return TzFormat.CreateText(text, values);
        }

        public static string CreateToolTipText(int stringID, string defaultText, params object[] values)
        {
            TzLocalizationInfo Localization = TzLocalization.Instance.GetLocalization(stringID, true);
            string text = Localization == null ? defaultText : Localization.ToolTipText;

            return TzFormat.CreateText(text, values);
        }

        public static string GetEnumText(Enum enumItem)
        {
            bool localizable;
            return GetEnumText(enumItem, out localizable);
        }

        /// <summary>
        /// localizable reports whether the member has a TzLocalizationAttribute. Without one, the
        /// member name is returned. With one, the result is the stored text for its LocalizationID,
        /// or the attribute's own Text when that ID is unknown.
        /// </summary>
        public static string GetEnumText(Enum enumItem, out bool localizable)
        {
            localizable = false;
            TzLocalizationAttribute locAttribut = TzAttributProvider.GetLocalizationAttribute(enumItem);
            if (locAttribut == null)
            {
                return enumItem.ToString();
            }

            localizable = true;
            return TzLocalization.CreateText(locAttribut.LocalizationID, locAttribut.Text);
        }

        /// <summary>
        /// Starts the flashing. Timer_Tick outlines this object and every object after it in its
        /// chain.
        /// </summary>
        public void ShowLocalizationString(ITzLocalization LocalizationObject)
        {
            if (LocalizationObject != null)
            {
                m_LocalizationObject = LocalizationObject;
                m_Timer.Enabled = true;
            }
        }

        /// <summary>
        /// Passing the chain head flashes every object under the ID. An unregistered ID gives null,
        /// which the overload ignores.
        /// </summary>
        public void ShowLocalizationString(int stringID)
        {
            ITzLocalization localizationObject = (ITzLocalization)hashRegisteredStrings[stringID];
            ShowLocalizationString(localizationObject);
        }

        /// <summary>
        /// Raises SelectedLocalization with the first registered object whose bounds contain the
        /// cursor. It passes null when none matches or the search throws, and it always returns
        /// true.
        /// </summary>
        public bool ProcessKeyDown()
        {
            ITzLocalization localization = null;

            try
            {
                Point ptScreenPoint = System.Windows.Forms.Cursor.Position;
                foreach (ITzLocalization localizationString in RegisteredObjects)
                {
                    if (LocalizationContains(localizationString,
                      ptScreenPoint))
                    {
                        localization = localizationString;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                localization = null;
            }
            OnSelectedLocalization(localization);

            return true;
        }

        #endregion

        #region Lists

        /// <summary>
        /// Setting a different language relocalizes everything. The overloaded != compares language
        /// IDs, so a new object with the same ID triggers nothing.
        /// </summary>
        public TzLocalizationLanguage CurrentLanguage
        {
            get
            {
                return m_language;
            }
            set
            {
                if (m_language != value)
                {
                    m_language = value;
                    LocalizeAll();
                }
            }
        }

        public List<TzLocalizationLanguage> Languages
        {
            get
            {
                return m_Languages;
            }
        }

        /// <summary>
        /// Returns a sorted copy of the list. The info objects in it are the stored ones, so
        /// editing them changes the stored text.
        /// </summary>
        public List<TzLocalizationInfo> Strings
        {
            get
            {
                List<TzLocalizationInfo> strings = new List<TzLocalizationInfo>(hashStrings.Count);
                foreach (TzLocalizationInfo item in hashStrings.Values)
                {
                    strings.Add(item);
                }

                strings.Sort(m_comparer);
                return strings;
            }
        }

        /// <summary>
        /// A snapshot of every object in every chain, each head followed by its successors, in the
        /// Hashtable's order of IDs.
        /// </summary>
        public List<ITzLocalization> RegisteredObjects
        {
            get
            {
                List<ITzLocalization> strings = new List<ITzLocalization>(hashRegisteredStrings.Count);
                ITzLocalization objectLocalization;
                lock (hashRegisteredStrings.SyncRoot)
                {
                    foreach (ITzLocalization item in hashRegisteredStrings.Values)
                    {
                        objectLocalization = item;

                        while (objectLocalization != null)
                        {
                            strings.Add(objectLocalization);
                            objectLocalization = objectLocalization.LinkNext;
                        }
                    }
                }
                return strings;
            }
        }

        /// <summary>
        /// One info per registered ID; GetLocalization adds an empty entry for any ID that has no
        /// text yet.
        /// </summary>
        public List<TzLocalizationInfo> RegisteredStrings
        {
            get
            {
                List<TzLocalizationInfo> strings = new List<TzLocalizationInfo>(hashRegisteredStrings.Count);
                lock (hashRegisteredStrings.SyncRoot)
                {
                    foreach (int item in hashRegisteredStrings.Keys)
                    {
                        strings.Add(GetLocalization(item));
                    }
                }
                return strings;
            }
        }

        internal class TzLocalizationInfoComparer : IComparer<TzLocalizationInfo>
        {
            #region IComparer<TzLocalizationInfo> Members

            public int Compare(TzLocalizationInfo x, TzLocalizationInfo y)
            {
                return x.StringID.CompareTo(y.StringID);
            }

            #endregion
        }

        #endregion

        #region Dispose

        private void Dispose(bool disposable)
        {
            if (disposable)
            {
                Done();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Timer_Tick

        /// <summary>
        /// Each tick inverts the rectangles, and m_counterTicks rises on every second tick. With
        /// m_countTicks 5, the timer stops after 10 ticks, 2 seconds at 200 ms. Ten inversions is
        /// an even count, so the screen is left as it was.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            if (m_counterState)
            {
                m_counterTicks++;
            }
            m_counterState = !m_counterState;
            for (ITzLocalization localization = m_LocalizationObject; localization != null; localization = localization.LinkNext)
            {
                LocalizationShow(localization.LocalizationBounds);
            }
            if (m_counterTicks == m_countTicks)
            {
                m_counterTicks = 0;
                m_counterState = false;
                m_Timer.Enabled = false;
            }
        }

        #endregion
    }

    /// <summary>
    /// Text and tooltip for one string ID; the fields are mutable so that SetLocalization can
    /// update the shared instance.
    /// </summary>
    public class TzLocalizationInfo
    {
        public int StringID;
        public string Text;
        public string ToolTipText;

        public TzLocalizationInfo(int StringID, string Text, string ToolTipText)
        {
            this.StringID = StringID;
            this.Text = Text;
            this.ToolTipText = ToolTipText;
        }
    }

    public class TzLocalizationLanguage
    {
        public int languageID;
        public string name;

        public TzLocalizationLanguage(int languageID, string name)
        {
            this.languageID = languageID;
            this.name = name;
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; otherwise Equals compares languageID.
        /// </summary>
        public static bool operator ==(TzLocalizationLanguage language1, TzLocalizationLanguage language2)
        {
            if (object.ReferenceEquals(language1, null) && object.ReferenceEquals(language2, null))
            {
                return true;
            }

            if (object.ReferenceEquals(language1, null) || object.ReferenceEquals(language2, null))
            {
                return false;
            }
            return language1.Equals(language2);
        }

        public static bool operator !=(TzLocalizationLanguage language1, TzLocalizationLanguage language2)
        {
            return !(language1 == language2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The cast throws InvalidCastException when obj is not a TzLocalizationLanguage.
            TzLocalizationLanguage item = (TzLocalizationLanguage)obj;
            return item.languageID == languageID;
        }

        public override int GetHashCode()
        {
            return name.GetHashCode();
        }

        public override string ToString()
        {
            return this.name;
        }

    }
}
