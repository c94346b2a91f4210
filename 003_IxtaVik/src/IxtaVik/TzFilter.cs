/*
 * Keeps a set of enum values together with the enum types they may come from, and round-trips it
 * through a text form such as "FILTER:Ns.Color[Red,Green];Ns.Size[]", which ToString writes and
 * CreateFilter parses. The String property and the XML methods both go through that form. Values
 * are added through AddValue and AddType, reached from the constructors, All and the | operators,
 * and removed through ^. All of these pass CheckType. Two flags gate changes: readOnly blocks
 * them, and typeChecked, set by Lock or by a completed CreateFilter, rejects enum types not
 * already listed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml;
using System.Collections;

namespace IxtaVik
{
    [TzCustomConfigClass]
    public class TzFilter : IEnumerable
    {
        /// <summary>
        /// Selected values in insertion order; AddValue keeps this list free of duplicates.
        /// </summary>
        List<Enum> m_Enums;
        /// <summary>
        /// Enum types the filter covers, possibly with no selected value; AddType and AddValue keep
        /// it duplicate-free.
        /// </summary>
        List<Type> m_EnumTypes;
        /// <summary>
        /// When true, CheckType rejects any value or type whose enum type is not already in
        /// m_EnumTypes.
        /// </summary>
        bool typeChecked;
        /// <summary>
        /// When true, every add, remove and CreateFilter call throws.
        /// </summary>
        bool readOnly;

        #region Propertys
        /// <summary>
        /// Each call returns a new, unlocked filter with no types and no values.
        /// </summary>
        public static TzFilter EmptyFilter
        {
            get { return new TzFilter(); }
        }

        /// <summary>
        /// Returns the same types and lock state as this filter but no selected values; this filter
        /// is left unchanged.
        /// </summary>
        public TzFilter Empty
        {
            get
            {
                TzFilter ret = new TzFilter(this);
                ret.Reset();
                return ret;
            }
        }

        /// <summary>
        /// Returns a copy with every value TzAttributProvider lists for each of its types added.
        /// The copy already holds those types, so CheckType passes even when the copy is locked.
        /// </summary>
        public TzFilter All
        {
            get
            {
                TzFilter ret = new TzFilter(this);
                for (int i = 0; i < EnumTypes.Count; i++)
                {
                    Type EnumType = EnumTypes[i];
                    List<Enum> validEnums = TzAttributProvider.GetEnums(EnumType);
                    for (int n = 0; n < validEnums.Count; n++)
                    {
                        Enum evalue = validEnums[n];
                        ret.AddValue(evalue);
                    }
                }
                return ret;
            }
        }

        public List<Type> EnumTypes
        {
            get { return m_EnumTypes; }
        }
        public List<Enum> Enums
        {
            get { return m_Enums; }
        }
        public int Count
        {
            get { return m_Enums.Count; }
        }

        /// <summary>
        /// Configuration stores the text form, so setting this replaces the whole content and locks
        /// the filter.
        /// </summary>
        [TzConfigItem]
        public string String
        {
            get { return this.ToString(); }
            set { this.CreateFilter(value); }
        }

        public bool ReadOnly
        {
            get { return this.readOnly; }
            set { this.readOnly = value; }
        }
        #endregion

        /// <summary>
        /// Values are indexed in the order they were added, not in enum order.
        /// </summary>
        public Enum this[int index]
        {
            get { return m_Enums[index]; }
        }

        #region Construtors
        public TzFilter()
        {
            this.Init();
        }

        /// <summary>
        /// Registers the type only, with no values selected, and the filter stays unlocked.
        /// </summary>
        public TzFilter(Type valueType)
        {
            this.Init();
            this.AddType(valueType, true);
        }

        /// <summary>
        /// Copies both lists and the lock state; readOnly is not copied, so the copy starts
        /// writable.
        /// </summary>
        public TzFilter(TzFilter filter)
        {
            m_EnumTypes = new List<Type>(filter.m_EnumTypes);
            m_Enums = new List<Enum>(filter.m_Enums);
            this.typeChecked = filter.typeChecked;
        }
        #endregion

        ~TzFilter()
        {
            Dispose(false);
        }

        #region Public static methods
        public static string GetString(TzFilter filter)
        {
            return filter.ToString();
        }

        public static TzFilter Create(string strFilter)
        {
            TzFilter ret = new TzFilter();
            ret.CreateFilter(strFilter);
            return ret;
        }
        #endregion

        private void Init()
        {
            this.m_EnumTypes = new List<Type>();
            this.m_Enums = new List<Enum>();
        }

        /// <summary>
        /// Clears the values but keeps the types, and checks neither readOnly nor the lock.
        /// </summary>
        public void Reset()
        {
            m_Enums.Clear();
        }

        /// <summary>
        /// While locked, CheckType refuses enum types the filter does not already list. A
        /// successful CreateFilter also sets this flag, and Unlock clears it.
        /// </summary>
        public void Lock()
        {
            this.typeChecked = true;
        }

        public void Unlock()
        {
            this.typeChecked = false;
        }

        public bool Contains(Enum enumValue)
        {
            return m_Enums.Contains(enumValue);
        }

        /// <summary>
        /// When empty is false, every value TzAttributProvider gives for the type is also selected;
        /// the only shown caller passes true.
        /// </summary>
        private void AddType(Type valueType, bool empty)
        {
            CheckType(valueType);
            if (!m_EnumTypes.Contains(valueType))
                m_EnumTypes.Add(valueType);
            if (!empty)
            {
                List<Enum> validEnums = TzAttributProvider.GetEnums(valueType);
                for (int n = 0; n < validEnums.Count; n++)
                {
                    Enum evalue = validEnums[n];
                    AddValue(evalue);
                }
            }
        }


        /// <summary>
        /// Throws for read-only filters. When locked, it throws unless valueType is already in
        /// EnumTypes: a locked filter over Color accepts Color values but rejects a Size value or
        /// the Size type.
        /// </summary>
        private void CheckType(Type valueType)
        {
            if (readOnly)
                throw new Exception("Filter readonly");

            if (!typeChecked)
                return;

            bool Valid = true;
            for (int i = 0; i < this.EnumTypes.Count; i++)
            {
                Type EnumType = this.EnumTypes[i];
                if (valueType == EnumType)
                {
                    Valid = false;
                    break;
                }
            }
            if (Valid)
                throw new Exception("Enum type");
        }

        private void AddValue(TzFilter filter)
        {
            for (int i = 0; i < filter.Count; i++)
            {
                Enum value = filter[i];
                this.AddValue(value);
            }
        }

        /// <summary>
        /// Adding a value of a new enum type also registers that type, which can only happen while
        /// the filter is unlocked.
        /// </summary>
        private void AddValue(Enum enumValue)
        {
            Type valueType = enumValue.GetType();
            CheckType(valueType);

            if (!this.Contains(enumValue))
                m_Enums.Add(enumValue);
            if (!m_EnumTypes.Contains(valueType))
                m_EnumTypes.Add(valueType);
        }

        private void RemoveValue(TzFilter filter)
        {
            for (int i = 0; i < filter.Count; i++)
            {
                Enum value = filter[i];
                this.RemoveValue(value);
            }
        }

        /// <summary>
        /// Removing a value that is not selected does nothing, and types are never removed.
        /// </summary>
        private void RemoveValue(Enum enumValue)
        {
            CheckType(enumValue.GetType());

            if (this.Contains(enumValue))
                m_Enums.Remove(enumValue);
        }

        private void Dispose(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    if (this.m_Enums != null)
                    {
                        this.m_Enums.Clear();
                        this.m_Enums = null;
                    }

                    if (this.m_EnumTypes != null)
                    {
                        this.m_EnumTypes.Clear();
                        this.m_EnumTypes = null;
                    }
                }
            }
        }

        /// <summary>
        /// Parses the ToString form and replaces all content. The first seven characters are the
        /// prefix, "FILTER:" as ToString writes it. Shorter text makes Substring throw, and text of
        /// exactly seven characters leaves the filter empty.
        /// </summary>
        public void CreateFilter(string strFilter)
        {
            if (readOnly)
                throw new Exception("Filter readonly");

            this.m_EnumTypes.Clear();
            this.m_Enums.Clear();
            // The filter is unlocked during parsing so the types named in the text can be added.
            // If parsing throws, it stays unlocked and partly filled.
            typeChecked = false;

            string strFilterID = strFilter.Substring(0, 7);
            if (strFilter.Length == 7)
                return;

            strFilter = strFilter.Substring(7, strFilter.Length - 7);

            // Each segment has the form "TypeName[a,b]". ToString writes the type name without an
            // assembly; it is resolved from this assembly, mscorlib or any loaded assembly (FindType).
            string[] values = strFilter.Split(';');
            foreach (string value in values)
            {
                // A segment without brackets gives -1 here, and the Substring calls then throw.
                int iFirstBracket = value.IndexOf("[");
                int iSecondBracket = value.IndexOf("]");
                string sType = value.Substring(0, iFirstBracket);
                Type type = Type.GetType(sType);
                if (type == null)
                    type = FindType(sType);
                if (type == null)
                    throw new Exception("Enum type");
                // The type is kept even when its brackets are empty, so "Ns.Size[]" survives a
                // round trip as a type without values.
                this.AddType(type, true);
                // For "Ns.Color[Red,Green]" the brackets are at 8 and 18, so the nine characters
                // between them are "Red,Green".
                string sValue = value.Substring(iFirstBracket + 1, iSecondBracket - iFirstBracket - 1);
                if (sValue != string.Empty)
                {
                    string[] values1 = sValue.Split(',');
                    foreach (string val in values1)
                    {
                        bool bOK = false;
                        // Names are matched against TzAttributProvider.GetName, the same names
                        // ToString writes, which need not be the enum identifiers. An unmatched
                        // name throws.
                        List<Enum> enums = TzAttributProvider.GetEnums(type);
                        for (int i = 0; i < enums.Count; i++)
                        {
                            Enum enumValue = enums[i];
                            string sName = TzAttributProvider.GetName(enumValue);
                            if (sName == val)
                            {
                                this.AddValue(enumValue);
                                bOK = true;
                                break;
                            }
                        }
                        if (!bOK)
                            throw new Exception("Wrong enum");
                    }
                }
            }
            // A successfully parsed filter is locked to the types it names.
            typeChecked = true;
        }

        /// <summary>
        /// Scans every loaded assembly and returns the first type with that name, or null if none
        /// has it.
        /// </summary>
        private static Type FindType(string typeName)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type found = assembly.GetType(typeName);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Compares without regard to order. Because both lists are duplicate-free, equal counts
        /// plus containment mean the same set.
        /// </summary>
        private static bool SameItems<T>(List<T> a, List<T> b)
        {
            if (a.Count != b.Count)
                return false;
            foreach (T item in a)
            {
                if (!b.Contains(item))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Two filters are equal when their value sets, type sets and lock state match, in any
        /// order; readOnly is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (obj.GetType() != this.GetType())
                return false;

            TzFilter ob = (TzFilter)obj;
            if (!SameItems(this.m_Enums, ob.m_Enums))
                return false;
            if (!SameItems(this.m_EnumTypes, ob.m_EnumTypes))
                return false;
            if (!this.typeChecked.Equals(ob.typeChecked))
                return false;
            return true;
        }

        /// <summary>
        /// XOR does not depend on order, so filters that Equals treats as equal get the same hash.
        /// The hash changes whenever the filter is modified.
        /// </summary>
        public override int GetHashCode()
        {
            int iHash = 1;
            for (int i = 0; i < m_Enums.Count; i++)
            {
                Enum _e = m_Enums[i];
                iHash = iHash ^ _e.GetHashCode();
            }
            for (int i = 0; i < m_EnumTypes.Count; i++)
            {
                Type _t = m_EnumTypes[i];
                iHash = iHash ^ _t.GetHashCode();
            }
            return iHash;
        }

        /// <summary>
        /// Writes "FILTER:" and then one "Type[name,...]" segment per type, joined by ';'. Values
        /// appear in TzAttributProvider order, not insertion order, and Type.ToString supplies
        /// namespace-qualified names without an assembly.
        /// </summary>
        public override string ToString()
        {
            string strFilter = "FILTER:";
            int iType = 0;
            for (int i = 0; i < this.EnumTypes.Count; i++)
            {
                Type EnumType = this.EnumTypes[i];
                strFilter += EnumType + "[";

                List<Enum> validEnums = TzAttributProvider.GetEnums(EnumType);

                int writtenCount = 0;
                for (int n = 0; n < validEnums.Count; n++)
                {
                    Enum evalue = validEnums[n];
                    if (this.Contains(evalue))
                    {
                        string sName = TzAttributProvider.GetName(evalue);
                        // A comma follows each name unless writtenCount reaches the last valid
                        // index, so a partial selection leaves a trailing comma that is removed
                        // below. Selecting Red and Green out of Red, Green and Blue gives
                        // "Red,Green," and then "Red,Green".
                        strFilter += sName + (writtenCount == validEnums.Count - 1 ? "" : ",");
                        writtenCount++;
                    }
                }

                if (strFilter[strFilter.Length - 1] == ',')
                {
                    strFilter = strFilter.Substring(0, strFilter.Length - 1);
                }

                // No ';' follows the last type, and a filter with no types yields just "FILTER:".
                strFilter += "]" + (iType == this.EnumTypes.Count - 1 ? "" : ";");

                iType++;
            }
            return strFilter;
        }
        #region Operators
        /// <summary>
        /// Add a new EnumType to the filter.
        /// The new type doesn't contain any values.
        /// </summary>
        public static TzFilter operator |(TzFilter filter, Type EnumType)
        {
            filter.AddType(EnumType, true);
            return filter;
        }

        /// <summary>
        /// Like every operator here, this changes the left operand and returns it, so a | b also
        /// modifies a.
        /// </summary>
        public static TzFilter operator |(TzFilter one, TzFilter two)
        {
            one.AddValue(two);
            return one;
        }

        public static TzFilter operator |(TzFilter one, Enum two)
        {
            one.AddValue(two);
            return one;
        }

        /// <summary>
        /// Removes the right filter's values from the left one and keeps all types; each value must
        /// pass CheckType against the left filter.
        /// </summary>
        public static TzFilter operator ^(TzFilter one, TzFilter two)
        {
            one.RemoveValue(two);
            return one;
        }

        public static TzFilter operator ^(TzFilter one, Enum two)
        {
            one.RemoveValue(two);
            return one;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise Equals decides.
        /// </summary>
        public static bool operator ==(TzFilter one, TzFilter two)
        {
            if (Object.ReferenceEquals(one, null) && Object.ReferenceEquals(two, null))
                return true;
            if ((Object.ReferenceEquals(one, null)) || (Object.ReferenceEquals(two, null)))
                return false;
            return one.Equals(two);
        }

        public static bool operator !=(TzFilter one, TzFilter two)
        {
            return !(one == two);
        }
        #endregion

        #region IEnumerable Members

        /// <summary>
        /// Enumerates only the selected values, in insertion order; changing the filter during
        /// enumeration makes the List enumerator throw.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_Enums.GetEnumerator();
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            XmlSchema schema = new XmlSchema();

            return schema;
        }

        /// <summary>
        /// Expects a Filter element wrapping a value element. Its text goes through CreateFilter,
        /// so the filter ends up locked.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement("Filter");

            reader.ReadStartElement("value");
            string strFilter = reader.ReadString();
            reader.ReadEndElement();

            reader.ReadEndElement();

            this.CreateFilter(strFilter);
        }

        /// <summary>
        /// Writes the same element shape that ReadXml reads back.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Filter");

            writer.WriteStartElement("value");
            writer.WriteString(this.ToString());
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion
    }
}
