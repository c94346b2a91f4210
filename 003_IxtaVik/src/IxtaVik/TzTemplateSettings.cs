/*
 * Base for template settings, holding identity, name, description, flags and a serialized body
 * restored on demand. A derived setter calls CheckEvent, which reads the call stack to find the
 * property being set and raises PropertyChanged with old and new value; a handler may set Cancel
 * to stop the assignment. One TzEventLocker suppresses these events while the body is deserialized
 * and while a handler runs. FillData takes name, GUID and body from a data row, and Load then
 * deserializes that body once. CopyTo and Clone transfer values to other instances.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

#endregion

namespace IxtaVik
{
    [TzCustomConfigClass()]
    public class TzTemplateSettingsItems<T> : TzConfigItems<T>
    {
        public override string Name
        {
            // A fixed name, the same for every T.
            get { return "TzTemplateSettingsItems"; }
        }
        [TzConfigItem()]
        public string Default
        {
            get
            {
                return _default;
            }
            set
            {
                _default = value;
            }
        }
        string _default = string.Empty;
    }

    [TzCustomConfigClass("Root")]
    public class TzTemplateSettings : ICloneable
    {
        #region Variables

        bool isSystem = false;
        bool isSkipWizard = false;
        int systemIndex = 0;
        /// <summary>
        /// One locker per instance, used by CheckEvent, by Restore and by the public Lock and
        /// Unlock. Clone copies the reference, so a clone and its source share it.
        /// </summary>
        TzEventLocker lockEvents = new TzEventLocker();

        #endregion

        #region Events

        /// <summary>
        /// These are public delegate fields rather than events; when set, they replace the stored
        /// name and description in GetLocalizeName and GetLocalizeDescription.
        /// </summary>
        public TzTemplateSettingsNameEventHandler LocalizeName;
        public TzTemplateSettingsNameEventHandler LocalizeDescription;

        TzTemplateSettingsEventHandler propertyChangedHandlers;
        public event TzTemplateSettingsEventHandler PropertyChanged
        {
            // Synchronized makes add and remove lock on the instance, so concurrent subscriptions
            // do not lose a handler.
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                propertyChangedHandlers += value;
            }

            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                propertyChangedHandlers -= value;
            }
        }

        #endregion

        #region Construction

        /// <summary>
        /// Leaves name as Settings and description empty, and does not call Init.
        /// </summary>
        public TzTemplateSettings()
        {
        }
        public TzTemplateSettings(string name, string description)
        {
            this.name = name;
            this.description = description;
            // Init is virtual and is called from this constructor, so an override runs before the
            // body of a derived constructor.
            this.Init();
        }
        public TzTemplateSettings(bool isSystem, string name, string description)
        {
            this.name = name;
            this.description = description;
            this.isSystem = isSystem;
            this.Init();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public TzEventLocker EventLocker
        {
            get
            {
                return lockEvents;
            }
        }
        [Browsable(false)]
        public bool Locked
        {
            get
            {
                return lockEvents.Locked;
            }
        }
        [Browsable(false)]
        public bool Unlocked
        {
            get
            {
                return lockEvents.Unlocked;
            }
        }

        /// <summary>
        /// Each new instance gets a fresh GUID; FillData overwrites it from the row, and Clone
        /// replaces it with a new one.
        /// </summary>
        Guid guid = Guid.NewGuid();
        [TzConfigItem()]
        [Browsable(false)]
        public Guid GUID
        {
            get
            {
                return guid;
            }
            set
            {
                guid = value;
            }
        }
        string name = "Settings";
        [TzConfigItem()]
        [Category("Main")]
        [Description("Name of Template")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        string description = string.Empty;
        [TzConfigItem()]
        [Category("Main")]
        [Description("Description of Template")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        [Browsable(false)]
        [TzConfigItem()]
        [Category("Main")]
        [Description("System Flag")]
        public bool IsSystem
        {
            get
            {
                return isSystem;
            }
            set
            {
                isSystem = value;
            }
        }

        [Browsable(false)]
        [TzConfigItem()]
        [Category("Main")]
        [Description("System Index. Required for sorting")]
        public int SystemIndex
        {
            get
            {
                return systemIndex;
            }
            set
            {
                systemIndex = value;
            }
        }

        [TzConfigItem()]
        [Category("Main")]
        [Description("Skip Wizard Flag")]
        public bool IsSkipWizard
        {
            get
            {
                return isSkipWizard;
            }
            set
            {
                isSkipWizard = value;
            }
        }

        #endregion

        #region Methods

        public void FillData(TzDataRow row)
        {            
            // Clearing isLoaded lets the next Load deserialize the new body even if an earlier
            // body was already loaded.
            isLoaded = false;
            guid = row.Guid;
            this.name = row[TzTemplateSettingsFilter.name].StringValue;
            body = row[TzTemplateSettingsFilter.body].StringValue;
        }

        bool isLoaded = false;
        public void Load()
        {
            // An empty body or one already loaded does nothing here, while Restore deserializes
            // every time it is called.
            if (!string.IsNullOrEmpty(body) && !isLoaded)
            {
                Restore();
                isLoaded = true;
            }
        }
        public void Restore()
        {
            // Locking first means that any setter reached during deserialization sees the locker
            // as locked and raises no PropertyChanged.
            lockEvents.Lock();
            TzConfigManager.Deserialize(this, body);
            lockEvents.Unlock();
        }

        public readonly string Root = "Body";
        string body = string.Empty;

        protected virtual void Init()
        {
        }

        public void Lock()
        {
            lockEvents.Lock();
        }
        public void Unlock()
        {
            lockEvents.Unlock();
        }

        public override string ToString()
        {
            return GetLocalizeName();
        }
        protected bool CheckEvent(object oldValue, object newValue)
        {
            bool result = true;
            // An event is raised only when events are unlocked, the values differ and at least one
            // handler is subscribed; otherwise the result stays true and the caller assigns.
            if (lockEvents.Unlocked && !oldValue.Equals(newValue) && propertyChangedHandlers != null)
            {
                // Locking before the handlers run means a handler that sets other properties
                // reaches CheckEvent while locked, so those changes go through without further
                // events.
                lockEvents.Lock();
                StackTrace st = new StackTrace();
                if (st.FrameCount >= 1)
                {
                    // Frame 1 is the method that called CheckEvent. For a property setter its name
                    // is set_ plus the property name, so set_DataPath gives DataPath.
                    string propertyName = st.GetFrame(1).GetMethod().Name;
                    if (propertyName.StartsWith("set_"))
                    {
                        string propertyName2 = propertyName.Substring(4);
                        PropertyInfo pi = GetType().GetProperty(propertyName2);
                        if (pi != null)
                        {
                            TzTemplateSettingsEventArgs e = new TzTemplateSettingsEventArgs(pi, oldValue, newValue);
                            propertyChangedHandlers(this, e);
                            // When a handler sets Cancel, the calling setter skips the assignment.
                            result = (!e.Cancel);
                        }
                    }
                }
                lockEvents.Unlock();
            }
            return result;
        }

        public void CopyTo(TzTemplateSettings settings)
        {
            // Walks every public property of this object and copies its value to the same-named
            // property of the target, but only where the target's property carries TzCopyProperty
            // and the value read is not null.
            PropertyInfo[] pi = GetType().GetProperties();
            PropertyInfo[] rs = settings.GetType().GetProperties();

            PropertyInfo pr;
            object[] customAttributes;
            object val;
            foreach (PropertyInfo p in pi)
            {
                pr = settings.GetType().GetProperty(p.Name);
                if (pr != null)
                {
                    customAttributes = pr.GetCustomAttributes(typeof(TzCopyPropertyAttribute), false);
                    if (customAttributes.Length > 0)
                    {
                        // A property that fails to read or write is skipped, and the exception is
                        // shown in a message box only when TzTypesSettings.isDebugMode is set.
                        try
                        {
                            val = p.GetValue(this, null);
                            if (val != null)
                            {
                                // The target's setter runs normally, so through CheckEvent the
                                // target's handlers can observe or cancel each copied value.
                                pr.SetValue(settings, val, null);
                            }
                        }
                        catch (Exception e)
                        {
                            if (TzTypesSettings.isDebugMode)
                            {
                                MessageBox.Show("TzTemplateSettings.CopyTo method:" + Environment.NewLine + e.Message, "Exception");
                            }
                        }
                    }
                }
            }
        }

        public string GetLocalizeName()
        {
            string result = LocalizeName == null ? name : LocalizeName(this);
            // System templates are wrapped in angle brackets, so a system template named Default
            // shows as < Default >.
            return isSystem ? ("< " + result + " >") : result;
        }
        public string GetLocalizeDescription()
        {
            return LocalizeDescription != null ? LocalizeDescription(this) : description;
        }

        public object Clone()
        {
            // MemberwiseClone is shallow, so reference fields such as the event locker are shared
            // with the source. Handlers and localizers are cleared and a new GUID is assigned, so
            // the copy is notified and identified on its own.
            TzTemplateSettings result = this.MemberwiseClone() as TzTemplateSettings;
            result.propertyChangedHandlers = null;
            result.LocalizeName = null;
            result.LocalizeDescription = null;
            result.GUID = Guid.NewGuid();
            return result;
        }

        #endregion
    }

    public class TzTemplateSettingsEventArgs
    {
        #region Variables

        public readonly PropertyInfo Property;
        public readonly object OldValue;
        public readonly object NewValue;

        bool canceled = false;

        #endregion

        #region Construction

        public TzTemplateSettingsEventArgs(PropertyInfo property, object oldValue, object newValue)
        {
            this.Property = property;
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        #endregion

        #region Properties

        public bool Cancel
        {
            get
            {
                return canceled;
            }
            set
            {
                canceled = value;
            }
        }

        #endregion

        #region Methods

        public void ChangeValue(TzTemplateSettings settings)
        {
            // The property is looked up by name on the given object, so the new value can be
            // applied to another settings instance that has a property of that name; its setter
            // goes through CheckEvent again.
            PropertyInfo pi = settings.GetType().GetProperty(Property.Name);
            pi.SetValue(settings, NewValue, null);
        }

        #endregion
    }
}
