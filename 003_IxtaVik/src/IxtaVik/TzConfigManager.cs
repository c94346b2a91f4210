using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// This class implements the <see cref="TzConfigManager"/>, used to serialize and deserialize TZ3 - objects. 
    /// </summary>
	public class TzConfigManager
	{
        /// <summary>
        /// The name of the root xml node
        /// </summary>
        internal const string configItemName = "ObbenixConfig";
        /// <summary>
        /// The default name of the xml root node when serializing TZ3 - objects. 
        /// </summary>
        internal const string serializeItemName = "ObbenixSerialization";
        /// <summary>
        /// The name of the data column in the datatable when a TZ3 - object is serialized.
        /// </summary>
        internal const string serializeColumnName = "ObbenixSerializationColumn";
        /// <summary>
        /// The xml attribute name where the value of a node is stored.
        /// </summary>
        internal const string valueAttributeName = "value";              // Atribut name where value of node is stored
        /// <summary>
        /// The attribute name  where the node type information is stored.
        /// </summary>
        internal const string nodeTypeAttributeName = "cfgType";
        /// <summary>
        /// The attribute name  where the type information is stored.
        /// </summary>
        internal const string valueTypeAttributeName = "itemType";       // Atribut name where type of node is stored
        /// <summary>
        /// A constant containing the numeric symbols.
        /// </summary>
        private const string configNumericSymbols = "0123456789";
        /// <summary>
        /// A constant defining the name attribute.
        /// </summary>
        internal const string configItemNameProperty = "Name";

        private XmlDocument m_xmlDocument;
        private static TzConfigManager m_instance;
        private static TzConfigManager m_clientInstance;
        private static TzConfigManager m_xmlWizarInstance;

        #region Constructor

        /// <summary>
		/// Default constructor
		/// </summary>
		private TzConfigManager()
		{
			m_xmlDocument = new XmlDocument();
			// External entities and DTDs are not resolved while loading, so a loaded string or
			// file cannot pull in other resources.
			m_xmlDocument.XmlResolver = null;
			m_xmlDocument.PreserveWhitespace = false;

            // A fresh document has no root, so the empty config root is appended here; LoadItem
            // and SaveItem assume a DocumentElement exists.
            if (m_xmlDocument.DocumentElement == null)
            {
                m_xmlDocument.AppendChild(m_xmlDocument.CreateElement(configItemName));
            }		
		}
        #endregion

        #region Public Properties


        /// <summary>
        /// Gets or sets the xml content of the underlying <see cref="XmlDocument"/>.
        /// </summary>
        /// <value>The xml string.</value>
        public string XmlString
        {
            get { return m_xmlDocument.InnerXml; }
            set { m_xmlDocument.LoadXml(value); }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static TzConfigManager Instance
        {
            get
            {
                // Lazily created on first access with no lock, so two threads reaching this at
                // once can each build a separate document.
                if (TzConfigManager.m_instance == null)
                {
                    TzConfigManager.m_instance = new TzConfigManager();
                }
                return TzConfigManager.m_instance;
            }
        }

        /// <summary>
        /// Gets the client instance.
        /// </summary>
        /// <value>The client instance.</value>
        public static TzConfigManager ClientInstance
        {
            get
            {
                if (TzConfigManager.m_clientInstance == null)
                {
                    TzConfigManager.m_clientInstance = new TzConfigManager();
                }
                return TzConfigManager.m_clientInstance;
            }
        }

        /// <summary>
        /// Gets the instance to load xml files via TzWebSetupWizard
        /// </summary>
        /// <value>The Xml Wizard instance.</value>  
        public static TzConfigManager XmlWizardInstance
        {
            get
            {
                if (TzConfigManager.m_xmlWizarInstance == null)
                {
                    TzConfigManager.m_xmlWizarInstance = new TzConfigManager();
                }
                return TzConfigManager.m_xmlWizarInstance;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Loads an item from the root node of the current document.
        /// </summary>
        /// <param name="item">The object to load settings to</param>
        public void LoadItem(object item)
        {
            // Only reachable when XmlString was set to a document without a root; loading then
            // leaves the item untouched.
            if (m_xmlDocument.DocumentElement == null)
            {
                return;
            }
            GetItem(item, m_xmlDocument.DocumentElement);
        }

        /// <summary>
        /// Loads an item below the nodes of the given parent items, optional below the given property node.
        /// </summary>
        /// <param name="parentItems">The parent items, outermost first</param>
        /// <param name="propertyName">The name of the property node holding the item (may be empty)</param>
        /// <param name="item">The object to load settings to</param>
        public void LoadItem(object[] parentItems, string propertyName, object item)
        {
            // Each parent item adds one step below the root, named by GetItemName; missing nodes
            // are built detached, so loading below them finds nothing and saves no values.
            XmlElement currentElement = m_xmlDocument.DocumentElement;
            foreach (object parentItem in parentItems)
            {
                currentElement = GetConfigItem(parentItem, currentElement);
            }
            // A blank or whitespace-only property name means the item sits directly below the last
            // parent node.
            if (propertyName.Trim() != string.Empty)
            {
                GetItem(item, GetElement(propertyName.Trim(), currentElement, false));
                return;
            }
            GetItem(item, currentElement);
        }

        /// <summary>
        /// Loads an item below the node of the given parent item, optional below the given property node.
        /// </summary>
        /// <param name="parentItem">The parent item</param>
        /// <param name="propertyName">The name of the property node holding the item (may be empty)</param>
        /// <param name="item">The object to load settings to</param>
        public void LoadItem(object parentItem, string propertyName, object item)
        {
            // Wraps the single parent so both overloads walk the same path.
            object[] parentItems = new object[1];
            parentItems[0] = parentItem;
            LoadItem(parentItems, propertyName, item);
        }

        /// <summary>
        /// Saves an item below the root node of the current document.
        /// </summary>
        /// <param name="item">The item to save</param>
        public void SaveItem(object item)
        {
            SaveItem(item, m_xmlDocument.DocumentElement);
        }
        #endregion

        #region Class for type = child property

        /// <summary>
        /// this class handles propetery- and field members uniformly.
        /// </summary>
        private class TzConfigProperty
        {
            /// <summary>
            /// PropertyInfo for propertymember
            /// </summary>
            PropertyInfo	m_property;
            /// <summary>
            /// FieldInfo for fieldmember
            /// </summary>
            FieldInfo		m_field;

            /// <summary>
            /// Init for property member
            /// </summary>
            /// <param name="property"></param>
            public TzConfigProperty(PropertyInfo property)
            {
                this.m_property = property;
            }

            /// <summary>
            /// Init for field member
            /// </summary>
            /// <param name="field"></param>
            public TzConfigProperty(FieldInfo field)
            {
                this.m_field = field;
            }

            /// <summary>
            /// Checks whether inherited from propertymember
            /// </summary>
            public bool		IsProperty	
            { 
                get 
                { 
                    return (m_property != null); 
                } 
            }

            /// <summary>
            /// Checks it implements <see cref="System.Collections.Hashtable"/>
            /// </summary>
            public bool		IsHash
            { 
                get 
                { 
                    // Subclasses count as hashtables too, so a derived table is written key by key
                    // rather than as a single value.
                    return (this.Type.Equals(typeof(Hashtable)) || this.Type.IsSubclassOf(typeof(Hashtable))); 
                } 
            }
            /// <summary>
            /// Checks if implements <see cref="TzConfigArray"/>
            /// </summary>
            public bool		IsConfigArray	
            { 
                get 
                { 
                    return (this.Type.Equals(typeof(TzConfigArray)) || this.Type.IsSubclassOf(typeof(TzConfigArray))); 
                } 
            }

            /// <summary>
            /// Propertyname
            /// </summary>
            public string Name	
            { 
                get 
                { 
                    if (!this.IsProperty)
                    {
                        return m_field.Name;
                    }
                    else
                    {
                        return m_property.Name;
                    }
                } 
            }

            /// <summary>
            /// The type of the property or datamemeber
            /// </summary>
            public Type Type
            { 
                get 
                { 
                    if (!this.IsProperty)
                    {
                        return m_field.FieldType;
                    }
                    else
                    {
                        return m_property.PropertyType;
                    }
                } 
            }

            /// <summary>
            /// Gets the value wether this instance is a field or property
            /// </summary>
            /// <param name="item"></param>
            ///<param name="obj"></param>
            /// <returns></returns>
            public  object GetValue(object item,object[] obj )
            {
                // Index arguments only apply to properties; for fields they are ignored.
                if (!IsProperty)
                {
                    return m_field.GetValue(item);
                }
                else
                {
                    return m_property.GetValue(item, obj);
                }
            }

            //Sets the value
            /// <summary>
            /// Sets the value whether this exemplar is a property or field.
            /// </summary>
            /// <param name="item">the iten in which sets the value</param>
            /// <param name="value">thevalue to set</param>
            ///<param name="obj"></param>
            /// <returns></returns>
            public void SetValue(object item, object value, object[] obj)
            {
                if (IsProperty)
                {
                    // Read-only properties are skipped without error, so their stored value is
                    // silently dropped on load.
                    if (m_property.CanWrite)
                        m_property.SetValue(item, value, obj);
                }
                else
                {
                    m_field.SetValue(item, value);
                }
            }
        }
        #endregion

        #region Key save methods
        /// <summary>
        /// Returns list of all properties of given object
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private TzConfigProperty[] GetConfigPropertyList(object obj)
        {
            TzConfigProperty[] properties = new TzConfigProperty[0];
            Type objectType = obj.GetType();
            // Check for TzConfigClassAttribute at class level
            object[] attribs = objectType.GetCustomAttributes( typeof(TzConfigClassAttribute), true );
            // Objects whose class lacks TzConfigClassAttribute contribute no members at all and
            // therefore produce an empty node.
            if(attribs == null || attribs.Length == 0)
                return properties;
            
            // The flag is inverted: when the class attribute's isCustom is false, every public
            // member is taken; when true, only members marked TzConfigItemAttribute are taken.
            bool isCustom = !((TzConfigClassAttribute)attribs[0]).isCustom;

            foreach(PropertyInfo property in objectType.GetProperties())
            {
                attribs = property.GetCustomAttributes( typeof(TzConfigItemAttribute), true );
                if(isCustom || (attribs != null && attribs.Length > 0))
                {
                    // The array grows by one per member, so order follows reflection order:
                    // properties first, then fields.
                    Array.Resize(ref properties, properties.Length + 1);
                    properties[properties.Length - 1] = new TzConfigProperty(property);
                }
            }

            foreach(FieldInfo fields in objectType.GetFields())
            {
                attribs = fields.GetCustomAttributes( typeof(TzConfigItemAttribute), true );
                if(isCustom || (attribs != null && attribs.Length > 0))
                {                    
                    // Readonly and static fields are excluded because they cannot be restored per
                    // instance.
                    if (!fields.IsInitOnly && ((fields.Attributes & FieldAttributes.Static) <= 0))
                    {
                        Array.Resize(ref properties, properties.Length + 1);
                        properties[properties.Length - 1] = new TzConfigProperty(fields);
                    }
                }
            }
            return properties;
        }


        /// <summary>
        /// checks if object is either array or list.
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool CheckForList(TzConfigProperty p)
        {
            // Arrays count as lists even though an array's own IList implementation is also
            // checked below.
            if(p.Type.IsArray)
                return true;

            Type[] interfacesArray = p.Type.GetInterfaces();
            foreach(Type type in interfacesArray)
            {
                if (type.Equals(typeof(IList)))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// gets the int-based indexer property
        /// </summary>
        /// <param name="listObject"></param>
        /// <returns></returns>
        private TzConfigProperty GetIndexer(object listObject)
        {
            // The first property with exactly one index parameter is taken; its parameter type is
            // not checked, so a string-keyed indexer would be used as well.
            PropertyInfo[] properties = listObject.GetType().GetProperties(); // at this time only int index supported
            foreach(PropertyInfo property in properties)
            {
                if(property.GetIndexParameters().Length == 1)
                    return new TzConfigProperty(property);
            }

            return null;
        }
        #endregion

        #region Save


        /// <summary>
        /// convenience method to let TzConfigItems provide their own names
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private String GetItemName(object item)
        {
            // Check for TzConfigClassAttribute at class level and try if a property should be used as node name
            // else use property "Name" or the type name
            string sNameProperty = configItemNameProperty;
            // A class attribute may name another property to use as the node name; an empty
            // NameProperty keeps "Name".
            TzConfigClassAttribute classAttribute = TzAttributProvider.GetAttribute(item.GetType(),typeof(TzConfigClassAttribute)) as TzConfigClassAttribute;
            if (classAttribute != null)
                if(classAttribute.NameProperty != string.Empty)
                    sNameProperty = classAttribute.NameProperty;

            // Falls back to the full type name when the object has neither a string property nor a
            // field of that name.
            string name = item.GetType().ToString();
            PropertyInfo property = item.GetType().GetProperty(sNameProperty, typeof(string));
            if (property != null)
            {
                // A null name value throws here; a whitespace-only name becomes empty and then
                // fails when the element is created.
                name = property.GetValue(item,null).ToString().Trim();
            }
            else
            {
                FieldInfo field = item.GetType().GetField(sNameProperty);
                if (field != null)
                {
                    name = field.GetValue(item).ToString().Trim();
                }
            } 
            // XML names cannot start with a digit, so an item named "2024" is stored as "_2024".
            if ((name.Length > 0) && (configNumericSymbols.IndexOf(name[0]) != -1))
                name = "_" + name;
            
            return name;
        }

        /// <summary>
        /// Saves an item into the current cache document
        /// </summary>
        /// <param name="item">The item to save</param>
        /// <param name="currentElement">The node to save the item to</param>
        /// 
        private void SaveItem(object item, XmlElement currentElement)
        {
            SaveItem(item, currentElement, true);
        }
        
        /// <summary>
        /// Saves the item into the current cache document
        /// </summary>
        /// <param name="item">The item to save</param>
        /// <param name="currentElement">The node to save the item to</param>
        /// <param name="createSubElement"></param>
        private void SaveItem(object item, XmlElement currentElement, bool createSubElement)
        {
            if(item == null)
            {
                return;
            }

            XmlElement configItem = currentElement;
            
            // With false the item's members are written straight into currentElement, used for
            // list entries that already have their own node.
            if(createSubElement)
            {
                configItem = SaveConfigItem(item, currentElement);	
            }

            // Lets handle the properties first
            TzConfigProperty[] itemProperties = GetConfigPropertyList(item);
            // The order of these tests matters: a TzConfigArray would otherwise be caught as a
            // plain list, and a Hashtable, which is not an IList, falls through to the hash
            // branch.
            foreach(TzConfigProperty itemProperty in itemProperties)
            {
                if(itemProperty.IsConfigArray)
                {
                    SaveConfigListProperty(item, itemProperty, configItem);
                }
                else if(CheckForList(itemProperty))
                {
                    SaveListProperty(item, itemProperty, configItem);
                }
                else if(itemProperty.IsHash)
                {
                    SaveHashProperty(item, itemProperty, configItem);
                }
                else
                {
                    SaveProperty(item, itemProperty, configItem);
                }
            }
        }


        /// <summary>
        /// Creates a XmlNode according to TzConfigItem object (name by <see cref="TzConfigManager.GetItemName"/>)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="currentElement"></param>
        /// <returns></returns>
		private XmlElement SaveConfigItem(object item, XmlElement currentElement) 
		{
			if(item == null) 
			{
				return currentElement;
			}
			string itemName = GetItemName(item);
			
			return GetElement(itemName, currentElement, true);
		}

        /// <summary>
        /// saves a TzConfigProperty into the current Xml Document
        /// </summary>
        /// <param name="item">The item to save the property for</param>
        /// <param name="property">the property to Save</param>
        /// <param name="currentElement">the node to save the property to</param>
        /// <returns></returns>
		private XmlElement SaveProperty(object item, TzConfigProperty property, XmlElement currentElement) 
		{
			// The property node is created or reused, never duplicated, because GetElement returns
			// an existing child of the same name.
			XmlElement propertyElement = GetElement(property.Name, currentElement, true);
			object propertyValue = property.GetValue(item,null);
            
			// Attribute is read from the declared member type, not the runtime value's type, so a
			// derived value is only nested if the declared type carries it.
			object[] attribs = property.Type.GetCustomAttributes( typeof(TzConfigClassAttribute), true );
			if(attribs != null && attribs.Length > 0)
			{
				SaveItem(propertyValue, propertyElement);
			}
            else
            {
                // Plain values go into the "value" attribute through the type converter; null
                // becomes an empty string.
                XmlAttribute valueAttribute = GetAttribute(valueAttributeName, propertyElement);
                valueAttribute.Value = ValueToString(propertyValue);
            }

			return propertyElement;
		}

        /// <summary>
        /// saves a TzConfigArray into the Xml Document
        /// </summary>
        /// <param name="item">The item to save the property for</param>
        /// <param name="property">the property to Save</param>
        /// <param name="currentElement">the node to save the property to</param>
        /// <returns></returns>
        private void SaveConfigListProperty(object item, TzConfigProperty property, XmlElement currentElement)
        {           
            XmlElement propertyElement = SaveProperty(item, property, currentElement);
            // Clears any earlier entries and the value attribute SaveProperty just wrote, so a
            // shrunken list leaves no stale Items2, Items3 nodes behind.
            propertyElement.RemoveAll();//In order to be synchone
            IList propertyValue = property.GetValue(item,null) as IList;
            
			// Entries are named property name plus index, for example Items0, Items1; a null entry
			// throws on GetType.
			for(int i = 0; i < propertyValue.Count; i++)
			{
				object value = propertyValue[i];
                object[] attribs = value.GetType().GetCustomAttributes(typeof(TzConfigClassAttribute), true);
                // The index suffix keeps each entry in its own node even when values repeat.
                XmlElement element = GetElement(property.Name + i.ToString(), propertyElement, true);
                if (attribs != null && attribs.Length > 0)
                {
                    SaveItem(value, element, false);
                }
                else
                {
                    XmlAttribute valueAttribute = GetAttribute(valueAttributeName, element);
                    valueAttribute.Value = ValueToString(value);
                }
            }
        }
        /// <summary>
        /// saves a Ilist into the Xml Document
        /// </summary>
        /// <param name="item">The item to save the property for</param>
        /// <param name="property">the property to Save</param>
        /// <param name="currentElement">the node to save the property to</param>
        /// <returns></returns>
        private void SaveListProperty(object item, TzConfigProperty property, XmlElement currentElement)
        {           
            // Unlike the config array path, old child nodes are not removed first, so entries
            // beyond the current count remain from earlier saves.
            XmlElement propertyElement = SaveProperty(item, property, currentElement);
            IList propertyValue = property.GetValue(item,null) as IList;
			foreach(object value in propertyValue)
			{
			    object[] attribs = value.GetType().GetCustomAttributes( typeof(TzConfigClassAttribute), true );
			    if(attribs != null && attribs.Length > 0)
			    {
			        // Attributed entries are written by their own item name below the property
			        // node, so two entries with the same name share one node. Entries without a
			        // name member would all share the type's node, so they get the indexed node.
			        if (GetItemName(value) == value.GetType().ToString())
			            SaveItem(value, GetElement(property.Name + propertyValue.IndexOf(value).ToString(), propertyElement, true), false);
			        else
			            SaveItem(value, propertyElement);
			    }
			    else
			    {
			        // IndexOf finds the first equal entry, so duplicate values are all written to
			        // the first duplicate's node.
			        XmlElement element = GetElement(property.Name + propertyValue.IndexOf(value).ToString(), propertyElement, true);
			        XmlAttribute valueAttribute = GetAttribute(valueAttributeName, element);
			        valueAttribute.Value = ValueToString(value);
			    }
			}		
		}

        /// <summary>
        /// saves a hashtable into the Xml Document
        /// </summary>
        /// <param name="item">The item to save the property for</param>
        /// <param name="property">the property to Save</param>
        /// <param name="currentElement">the node to save the property to</param>
        /// <returns></returns>
        private void SaveHashProperty(object item, TzConfigProperty property, XmlElement currentElement)
        {
            XmlElement propertyElement = SaveProperty(item, property, currentElement);
            Hashtable propertyValue = property.GetValue(item,null) as Hashtable;
            foreach(DictionaryEntry keyValuePair in propertyValue)
            {
                // The key's type is part of the node name, so the key 1 as Int32 becomes
                // "System.Int32_1" and cannot collide with the string "1".
                XmlElement element = GetElement(keyValuePair.Key.GetType() + "_" + keyValuePair.Key.ToString(), propertyElement, true);
                object[] attribs = keyValuePair.Value.GetType().GetCustomAttributes( typeof(TzConfigClassAttribute), true );
                if(attribs != null && attribs.Length > 0)
                {
                    SaveItem( keyValuePair.Value, element );
                }
                else
                {
                    XmlAttribute valueAttribute = GetAttribute(valueAttributeName, element);
                    valueAttribute.Value = ValueToString(keyValuePair.Value);
                }
            }
        }
        #endregion

        #region Load

        /// <summary>
        /// Loads an item from the current document by using specified custom names from settings.
        /// </summary>
        /// <param name="item">The object to load settings to</param>
        private void GetItem(object item, XmlElement currentElement) 
		{
			GetItem(item, currentElement, true);
		}

        /// <summary>
        /// Loads an item from the current document, optional by using the objects name.
        /// </summary>
        /// <param name="item">The object to load settings to</param>
        /// 
        private void GetItem(object item, XmlElement currentElement, bool getSubElement) // Default CustomConfig item
		{
            
			if(item == null)
			{
				return;
			}

			XmlElement configItem = currentElement;
            if(getSubElement)
            {
			    // The item's own node is looked up but not created; if it is absent a detached
			    // element is used and every value below reads as empty.
			    configItem = GetConfigItem(item, currentElement);	
            }
			TzConfigProperty[] itemProperties = GetConfigPropertyList(item);
			foreach(TzConfigProperty itemProperty in itemProperties)
			{		
                // Each member is loaded on its own, so one failing conversion leaves the others
                // loaded; errors are shown only in debug mode and otherwise swallowed.
                try
                {
                    if (itemProperty.IsConfigArray)
                    {
                        GetConfigListProperty(item, itemProperty, configItem);
                    }
                    else if (CheckForList(itemProperty))
                    {
                        GetListProperty(item, itemProperty, configItem);
                    }
                    else if (itemProperty.IsHash)
                    {
                        GetHashProperty(item, itemProperty, configItem);
                    }
                    else
                    {
                        GetProperty(item, itemProperty, configItem);
                    }
                }
                catch (Exception e)
                {
                    if (TzTypesSettings.isDebugMode)
                        MessageBox.Show(e.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
			}
		}


		private XmlElement GetConfigItem(object item, XmlElement currentElement) 
		{
			if(item == null) 
			{
				return currentElement;
			}
			string itemName = GetItemName(item);
			
			return GetElement(itemName, currentElement,false);
		}

		private XmlElement GetProperty(object item, TzConfigProperty property, XmlElement currentElement) 
		{
			XmlElement propertyElement = GetElement(property.Name, currentElement, false);
			object propertyValue = property.GetValue(item,null);

			object[] attribs = property.Type.GetCustomAttributes( typeof(TzConfigClassAttribute), true );
			if(attribs != null && attribs.Length > 0)
			{
				// Nested objects are loaded in place, so the member must already hold an instance;
				// a null value is skipped by GetItem.
				GetItem(propertyValue, propertyElement); 
			}
            else
            {
                XmlAttribute valueAttribute = GetAttribute(valueAttributeName, propertyElement);
                // A new attribute created by GetAttribute has an empty value, which is how a
                // missing setting is detected.
                if(valueAttribute.Value != string.Empty)
				{
					property.SetValue(item,StringToValue(valueAttribute.Value,property.Type),null);
				}
                else  //If there is no value -> save the value !
                {
                    // A missing value writes the current in-memory default back into the document,
                    // so the next save contains it.
                    SaveProperty(item,property,currentElement);
                }
            }
			return propertyElement;
		}

        /// <summary>
        /// Loads the custom array from defined settings
        /// </summary>
        /// <param name="item">the item that hold the array</param>
        /// <param name="property">the array itself</param>
        /// <param name="currentElement"></param>
        private void GetConfigListProperty(object item, TzConfigProperty property, XmlElement currentElement)
        {
            XmlElement propertyElement = GetElement(property.Name, currentElement, false);
            object propertyValue = property.GetValue(item, null);
            TzConfigArray configValue = propertyValue as TzConfigArray;
            // The existing contents are discarded even if the node is missing, which leaves an
            // empty array.
            configValue.Clear(); // Replace current items with newly loaded data

            object[] attribs = configValue.ArrayType.GetCustomAttributes(typeof(TzConfigClassAttribute), true);
            bool hasAttribute = (attribs != null && attribs.Length > 0);

            // Children are read in document order; their names are not checked, so any child
            // element becomes an entry; comments and other non-element nodes are skipped.
            foreach (XmlNode node in propertyElement.ChildNodes)
            {
                XmlElement elem = node as XmlElement;
                if (elem == null)
                    continue;
                if (hasAttribute)
                {
                    // The array's element type needs a parameterless constructor for attributed
                    // entries.
                    object newConfig = Activator.CreateInstance(configValue.ArrayType);
                    configValue.Add(newConfig);
                    GetItem(newConfig, elem, false);
                }
                else
                {
                    XmlAttribute valueAttribute = GetAttribute(valueAttributeName, elem);
                    if (valueAttribute.Value != string.Empty)
                    {
                        configValue.Add(StringToValue(valueAttribute.Value, configValue.ArrayType));
                    }
                }
            }
        }
        /// <summary>
        /// Loads the list from defined settings
        /// </summary>
        /// <param name="item">the item that hold the list</param>
        /// <param name="property">the list itself</param>
        /// <param name="currentElement"></param>
        private void GetListProperty(object item, TzConfigProperty property, XmlElement currentElement) 
		{
			XmlElement propertyElement	= GetElement(property.Name, currentElement, false);
			object propertyValue		= property.GetValue(item,null);

			TzConfigProperty indexer	= GetIndexer(propertyValue);
			IList listValue				= propertyValue as IList;
            // Only the existing list length is restored; stored entries beyond it are ignored and
            // the list is never resized.
            for (int i = 0; i < listValue.Count; i++)
			{			
				object value = listValue[i];
                object[] classAttribs = value.GetType().GetCustomAttributes(typeof(TzConfigClassAttribute), true);
				if(classAttribs != null && classAttribs.Length > 0)
				{
                    // Entries without a name member are read from their indexed node, as saved.
                    if (GetItemName(value) == value.GetType().ToString())
                        GetItem(value, GetElement(property.Name + i.ToString(), propertyElement, false), false);
                    else
                        GetItem(value, propertyElement); 
				}
				else
				{
					XmlElement configElement	= GetElement(property.Name + i.ToString(), propertyElement, false);
					XmlAttribute valueAttribute	= GetAttribute(valueAttributeName, configElement);
					if(valueAttribute.Value != string.Empty)
					{
						// Lists are written through their indexer so typed setters apply; arrays
						// are written directly through IList.
						if(! property.Type.IsArray && (indexer != null))
						{
							indexer.SetValue(propertyValue, StringToValue(valueAttribute.Value, value.GetType()),new object[]{i});
						}

						if(property.Type.IsArray)
						{
							// The target type is the current element's runtime type, so a null
							// element throws before reaching this point.
							listValue[i] = StringToValue(valueAttribute.Value, value.GetType());
						}
					}
				}
			}
		}

        /// <summary>
        /// Loads the hashtable from defined settings
        /// </summary>
        /// <param name="item">the item that hold the hashtable</param>
        /// <param name="property">the hashtable itself</param>
        /// <param name="currentElement"></param>
        private void GetHashProperty(object item, TzConfigProperty property, XmlElement currentElement)
        {
            XmlElement propertyElement = GetElement(property.Name, currentElement, false);
            Hashtable hashValue = property.GetValue(item,null) as Hashtable;
            // A copy is iterated because assigning into hashValue while enumerating it would
            // invalidate the enumerator.
            Hashtable tempHashValue = new Hashtable(hashValue);
            foreach(DictionaryEntry keyValuePair in tempHashValue)
            {
                // Only keys already present in the table are loaded; keys that exist only in the
                // XML are ignored.
                XmlElement element = GetElement( keyValuePair.Key.GetType() + "_" + keyValuePair.Key.ToString(), propertyElement, false);
                object[] attribs = keyValuePair.Value.GetType().GetCustomAttributes( typeof(TzConfigClassAttribute), true );
                if(attribs != null && attribs.Length > 0)
                {
                    GetItem( keyValuePair.Value, element );
                }
                else
                {
                    XmlAttribute valueAttribute = GetAttribute(valueAttributeName, element);
                    if(valueAttribute.Value != string.Empty)
                    {
                        hashValue[keyValuePair.Key] = StringToValue(valueAttribute.Value, keyValuePair.Value.GetType());
                    }
                }
            }
        }
        #endregion

        #region Helper
        /// <summary>
        /// get the specified element from the document (or via parameter the current node)
        /// </summary>
        /// <param name="name">the name of the node to get (invalid characters are replaced by <see cref="ReplaceName"/>)</param>
        /// <param name="currentElement">the node which children are scanned for the specified node</param>
        /// <param name="autoAdd">whether a newly created node is appended to the current node if not found</param>
        /// <returns></returns>
        /// 
        private XmlElement GetElement(string name, XmlElement currentElement, bool autoAdd) 
		{
			name = ReplaceName(name);

			XmlElement resultElement = null;
			//see if the element already exists as we don't want to create duplicate elements
			foreach(XmlNode node in currentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				// Child names are compared after trimming; the first match wins.
				if(element != null && element.Name.Trim() == name)
				{
					resultElement = element;
					break;
				}
			}
			if(resultElement == null)
			{
				// When autoAdd is false the new element is never attached, so reads from it return
				// empty values and writes to it are lost.
				resultElement = m_xmlDocument.CreateElement(name.Trim());	
				if(autoAdd)
				{
					currentElement.AppendChild(resultElement);
				}
			}
			
			return resultElement;
		}

        /// <summary>
        /// Replaces characters of a name that are not allowed in xml names.
        /// </summary>
        /// <param name="name">the name to replace</param>
        ///  <returns>the replaced name</returns>
        private string ReplaceName(string name)
        {
            // Only these characters are replaced; other characters invalid in XML names still make
            // CreateElement throw.
            name = name.Replace(" ", "_");      		
            name = name.Replace("%", "");      		
            name = name.Replace("[", "_");      		
            name = name.Replace("]", "_");      		
            name = name.Replace("+", "_");      		
            return name; 
        }
		
		private XmlAttribute GetAttribute(string name, XmlElement currentElement) 
		{
			name = ReplaceName(name);

			XmlAttribute resultAttribute = null;
			//see if the element already exists as we don't want to create duplicate attribute
			foreach(XmlAttribute attrib in currentElement.Attributes)
			{
				if(attrib.Name.Trim() == name)
				{
					resultAttribute = attrib;
					break;
				}
			}
			if(resultAttribute == null)
			{
				// Attributes are always appended, even during loading, so reading a missing value
				// adds an empty attribute to the node.
				resultAttribute = m_xmlDocument.CreateAttribute(name);
				currentElement.Attributes.Append(resultAttribute);
			}
			return resultAttribute;
		}

        /// <summary>
        /// Convert an object to it's string representation
        /// </summary>
        /// <remarks>
        /// Will use the objects Converter class to convert it.
        /// </remarks>
        /// <see cref="StringToValue"/>
        /// <param name="value">Object to convert to a string</param>
        /// <returns>String representation of the object</returns>                                
        protected virtual string ValueToString(object value) 
        {
            if (value == null)
            {
                return string.Empty;
            }
            // Invariant culture keeps numbers and dates readable across machines with different
            // regional settings.
            return TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
        }

        /// <summary>
        /// Convert a string to its value representation
        /// </summary>
        /// <remarks>
        /// Convert a string to its value representation
        /// </remarks>
        /// <see cref="ValueToString"/>
        /// <param name="stringValue">String to convert</param>
        /// <param name="valueType">Type of value to convert to (use the objects Converter class)</param>
        /// <returns>Value representation of the string (valueTyped object)</returns>
        protected virtual object StringToValue(string stringValue, Type valueType) 
        {
            // An empty or malformed string throws here; the callers check for empty before
            // calling.
            return TypeDescriptor.GetConverter(valueType).ConvertFromInvariantString(stringValue);
		}

		#endregion

        #region Serialization
        /// <summary>
        /// Serializes a TZ Business Object (default name: <see cref="serializeItemName"/>
        /// </summary>
        /// <param name="item">The TZ Business object</param>
        /// <param name="tableName">The name of the table to return</param>
        /// <returns>A datatable contianing one Row with one column for the objects content.</returns>
        public static DataTable Serialize(object item, string tableName)
        {
            DataTable serializationTable = new DataTable(tableName);
            serializationTable.Columns.Add(serializeColumnName, typeof(string));
            // Always exactly one row with one string column; Deserialize reads row 0 of that
            // column.
            serializationTable.Rows.Add(serializationTable.NewRow());
            serializationTable.Rows[0][serializeColumnName] = Serialize(item);
            return serializationTable;
        }

        /// <summary>
        /// Serializes a Business Object with the name specified by serializeItem.
        /// </summary>
        /// <param name="item">The TZ Business object.</param>
        /// <returns>A xml representing the serialized object.</returns>
        public static string Serialize(object item)
        {
            return Serialize(serializeItemName, item);
        }

        /// <summary>
        /// Serializes a Business Object with the name specified by rootItemName.
        /// </summary>
        /// <param name="item">The TZ Business object.</param>
        /// <returns>A xml representing the serialized object.</returns>
        public static string Serialize(string rootItemName, object item)
        {
            // A private instance is used so serializing never touches the shared singleton
            // documents.
            TzConfigManager configMan = new TzConfigManager();
            configMan.ResetWithName(rootItemName);
            configMan.SaveItem(item);
            return configMan.XmlString;
        }

        /// <summary>
        /// Deserializes a TZ Business Object from a given serialization string.
        /// </summary>
        /// <param name="item">The TZ Business object to load.</param>
        /// <param name="serializationString">The serialization string to use.</param>
        public static void Deserialize(object item, string serializationString)
        {
            // Null is treated as empty, which keeps the default root and leaves the item
            // unchanged.
            serializationString = serializationString == null ? "" : serializationString;
            TzConfigManager configMan = new TzConfigManager();
            configMan.LoadXmlString(serializationString);
            configMan.LoadItem(item);
        }

        /// <summary>
        /// Deserializes a TZ Business Object from a given DataTable (default name: <see cref="serializeItemName"/>
        /// </summary>
        /// <param name="item"></param>
        /// <param name="serializationTable"></param>
        public static void Deserialize(object item, DataTable serializationTable)
        {
            TzConfigManager configMan = new TzConfigManager();
            // Throws if the table has no rows or lacks the serialization column.
            configMan.LoadXmlString(serializationTable.Rows[0][serializeColumnName].ToString());
            configMan.LoadItem(item);
        }
        #endregion

		#region XmlDocument Helper
        /// <summary>
        /// Resets the Xml Document with given root node name.
        /// </summary>
        /// <param name="xmlNodeName"></param>
        public void ResetWithName(string xmlNodeName)
        {
            // The name is inserted unescaped; it must already be a valid XML element name.
            m_xmlDocument.InnerXml = "<" +xmlNodeName+"/>"; 
        }
        /// <summary>
        /// Loads a Xml string into the document.
        /// </summary>
        /// <param name="xmlString"></param>
        public bool LoadXmlString(string xmlString)
		{
            
                try
                {
                    // Empty input keeps the current document and returns false.
                    if (xmlString == string.Empty)
                    {
                        if (m_xmlDocument.DocumentElement == null)
                        {
                            m_xmlDocument.AppendChild(m_xmlDocument.CreateElement(TzConfigManager.configItemName));
                        }
                        return false;
                    }

                    m_xmlDocument.InnerXml = xmlString;

                }
                catch (Exception)
                {
                    // On parse failure the earlier document stays as long as it still has a root;
                    // the method returns false instead of throwing.
                    if (m_xmlDocument.DocumentElement == null)
                    {
                        m_xmlDocument.AppendChild(m_xmlDocument.CreateElement(TzConfigManager.configItemName));
                    }
                    return false;
                }
                return true;
		}

        /// <summary>
        /// Loads a XML FIle into the document.It then returns true if the file was found and false otherwise.
        /// </summary>
        /// <param name="path">the path to load the file from</param>
        /// <returns>bool</returns>
        public bool LoadXmlFile(string path)
        {
            return this.LoadXmlFile(path, false);
        }
        /// <summary>
        /// Loads a XML file into the document. It then returns true if the file was found and false otherwise.
        /// </summary>
        /// <param name="path">the path to load the file from</param>
        /// <param name="showError">if true shows an error message otherwise not</param>
        /// <returns>bool</returns>
        public bool LoadXmlFile(string path, bool showError)
        {

                try
                {
                    m_xmlDocument.Load(path);
                }
                catch (Exception )
                {
                    // Any failure, not only a missing file, returns false; showError is not used
                    // here.
                    if (m_xmlDocument.DocumentElement == null)
                    {
                        m_xmlDocument.AppendChild(m_xmlDocument.CreateElement(TzConfigManager.configItemName));
                    }
                    return false;
                }     
            return true;
        }

        /// <summary>
        /// Saves the current document.
        /// </summary>
        public void SaveXmlFile(string path)
        {
            m_xmlDocument.Save(path);
        }
		#endregion
	}
}
