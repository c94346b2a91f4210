/*
 * Holds the user's filter input for one data view column as string cells in a
 * TzCriteriaFieldDataRow, and turns it into TzCriteria conditions. TzDataViewItem attaches each
 * attribute through ParentItem, which stamps the item's FID into the row and supplies the column
 * Type used to convert the stored strings. A criterion is either one single value or a range of
 * first and last values; each setter clears the other kind. Subclasses change only the conversion
 * or the emitted operators: a boolean link test against -1, a wildcard LIKE pattern, or date
 * expressions resolved against the view's begin and end dates.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace IxtaVik
{
    #region TzCriteriaField

    ///<summary>
    ///Is used by <see cref="TzDataViewItem" />.
    ///</summary>
    public class TzCriteriaFieldAttribute : Attribute
    {
        private TzFilterDependentType m_dependentType;
        /// <summary>
        /// All criteria state lives in cells of this row, keyed by TzCriteriaFieldFilter; values
        /// are kept as strings and parsed again on every read by StringToValue.
        /// </summary>
        private TzCriteriaFieldDataRow m_dataRow;
        private TzDataViewItem m_parentItem;
        /// <summary>
        /// Kept as the original object so Reset can restore it and Enabled can compare against it.
        /// </summary>
        private object m_defSingleValue;
        /// <summary>
        /// Stays -1 unless the group constructor is used.
        /// </summary>
        private int m_groupID = -1;

        /// <summary>
        /// Default constructor used by TzLib.
        /// </summary>
        /// <param name="dependType">
        /// <see cref="TzFilterDependentType" />.
        /// </param>
        public TzCriteriaFieldAttribute(TzFilterDependentType dependType)
        {
            m_dependentType = dependType;
			m_dataRow = new TzCriteriaFieldDataRow();
        }

        public TzCriteriaFieldAttribute(int groupID, TzFilterDependentType dependType)
        {
            m_dependentType = dependType;
			m_dataRow = new TzCriteriaFieldDataRow();
            m_groupID = groupID;
        }

        /// <summary>
        /// Default constructor used by TzLib.
        /// </summary>
        /// <param name="dependType">
        /// <see cref="TzFilterDependentType" />.
        /// </param>
        /// <param name="defSingleValue">
        /// Default single value.
        /// This value is set to <see cref="TzDataView" /> when it is first built.
        /// </param>
        public TzCriteriaFieldAttribute(TzFilterDependentType dependType, object defSingleValue)
	    {
			m_dependentType = dependType;
			m_dataRow = new TzCriteriaFieldDataRow();
			// defSingleValue must not be null, since ToString is called on it here.
			m_dataRow[TzCriteriaFieldFilter.singleValue].Value = defSingleValue.ToString();
            m_defSingleValue = defSingleValue;
        }

        /// <summary>
        /// Gets or sets <see cref="TzDataViewItem" />.
        /// </summary>
        public TzDataViewItem ParentItem
        {
            get { return m_parentItem; }
            set
            {
                m_parentItem = value;
                if (m_parentItem == null)
                    return;
				// Only the FID is copied into the row; the item itself is kept for Type, TableEnum
				// and DataView lookups.
				m_dataRow[TzCriteriaFieldFilter.itemFID].Value = m_parentItem.ItemFID;
            }
        }

        /// <summary>
        /// Gets type of the item.
        /// </summary>
        public Type Type
        {
            // Requires ParentItem to be set and its Field resolved; the value getters and setters
            // below all go through this.
            get { return m_parentItem.Field.Type; }
        }

        /// <summary>
        /// Gets or sets first value of a range criteria.
        /// </summary>
        public virtual object FirstValue
        {
			get{ return StringToValue(m_dataRow[TzCriteriaFieldFilter.firstValue].StringTrimValue, Type); }
            set
            {
				m_dataRow[TzCriteriaFieldFilter.firstValue].Value = ValueToString(value, this.Type);
				// Writing either range bound empties the single value, so IsRange becomes true.
				m_dataRow[TzCriteriaFieldFilter.singleValue].Value = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets last value of a range criteria.
        /// </summary>
        public virtual object LastValue
        {
			get{ return StringToValue(m_dataRow[TzCriteriaFieldFilter.lastValue].StringTrimValue, Type); }
            set
            {
				m_dataRow[TzCriteriaFieldFilter.lastValue].Value = ValueToString(value, this.Type);
				m_dataRow[TzCriteriaFieldFilter.singleValue].Value = string.Empty;
            }
        }

	    /// <summary>
        /// Gets or sets single value for the criteria.
        /// </summary>
        public virtual object SingleValue
        {
			get{ return StringToValue(m_dataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue, this.Type); }
            set
            {
				// Writing a single value empties both range bounds, so the two kinds never coexist
				// in the row.
				m_dataRow[TzCriteriaFieldFilter.singleValue].Value = ValueToString(value, this.Type);
				m_dataRow[TzCriteriaFieldFilter.lastValue].Value = string.Empty;
				m_dataRow[TzCriteriaFieldFilter.firstValue].Value = string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets wheter equal boundary is selected when using a range.
        /// The boundary is always selected when using a single value.
        /// </summary>
        public bool IsEqual
        {
			get{ return m_dataRow[TzCriteriaFieldFilter.isEqual].BooleanValue; }
            set
            {
				m_dataRow[TzCriteriaFieldFilter.isEqual].Value = value;
            }
		}

		public bool IsInverted
		{
			get{ return m_dataRow[TzCriteriaFieldFilter.isInverted].BooleanValue; }
            set
            {
				m_dataRow[TzCriteriaFieldFilter.isInverted].Value = value;
            }
		}

		/// <summary>
		/// Gets whether the criteria uses a range or not.
		/// </summary>
		public bool IsRange
		{
			// With nothing entered SingleValue is also null, so an empty criterion counts as a
			// range; SetCriteriaField checks Enabled first.
			get { return (SingleValue == null); }
		}

        /// <summary>
        /// Gets or sets <see cref="TzDataRow" />.
        /// </summary>
        public TzDataRow DataRow
        {
			get{ return m_dataRow; }
            set
			{
				// Only the three value cells are copied; isEqual, isInverted and itemFID in this
				// row keep their current values.
				m_dataRow[TzCriteriaFieldFilter.firstValue].Value = value[TzCriteriaFieldFilter.firstValue].Value;
				m_dataRow[TzCriteriaFieldFilter.lastValue].Value = value[TzCriteriaFieldFilter.lastValue].Value;
				m_dataRow[TzCriteriaFieldFilter.singleValue].Value = value[TzCriteriaFieldFilter.singleValue].Value;
			}
        }

		/// <summary>
		/// Gets whether a value has been entered or not.
		/// </summary>
		public bool Enabled
        {
            get
            {
                return (FirstValue != null ||
                        LastValue != null ||
                        SingleValue != null || SingleValue != m_defSingleValue);
            }
        }

		/// <summary>
		/// Gets whether the use of range criteria is disabled.
		/// </summary>
		public virtual bool OnlySingle
		{
			get{return false;}
        }

        public int GroupID
        {
            get { return m_groupID; }
        }

        public TzFilterDependentType DependentType
        {
            get{ return m_dependentType; }
        }

        /// <summary>
        /// The SingleValue setter clears both bounds again, so the final state is just the default
        /// single value, stored through ValueToString.
        /// </summary>
        public void Reset()
        {
            FirstValue = null;
            LastValue = null;
            SingleValue = m_defSingleValue;
        }

		#region Convert functions

		protected virtual string ValueToString(object objectValue, Type objectType)
		{
			if (objectValue == null)
				return string.Empty;
			return objectValue.ToString();
		}

		/// <summary>
		/// Empty cell text means no value and yields null; Guid is parsed by its constructor,
		/// anything else goes through Convert.ChangeType, which uses the current culture.
		/// </summary>
		protected virtual object StringToValue(string stringValue, Type objectType)
        {
            if (stringValue == string.Empty)
				return null;
            if (objectType.Equals(typeof(System.Guid)))
                return new Guid(stringValue);
			else if (objectType.Equals(typeof(decimal)))
			{
				// ugly hack to prevent wrong culture format
				string decSep = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;

				// The decimal separator is forced to the current culture's currency separator
				// before parsing: with "." the text "1,5" becomes "1.5", with "," the text "1.5"
				// becomes "1,5". Any other separator leaves the text unchanged.
				switch (decSep)
				{
					case ".":
						stringValue = stringValue.Replace(",", ".");
						break;

					case ",":
						stringValue = stringValue.Replace(".", ",");
						break;
				}
			}

		    return System.Convert.ChangeType(stringValue, objectType);
        }

		#endregion

        #region Realized functions

		/// <summary>
		/// Returns false and adds nothing when no value is entered. Example: FirstValue 10,
		/// LastValue 20, IsEqual false adds "&gt; 10" and "&lt; 20"; with only FirstValue set just
		/// the lower bound is added. IsEqual applies to both bounds alike.
		/// </summary>
		public virtual bool SetCriteriaField(TzCriteria criteria)
		{
			if (!Enabled) return false;

			if (IsRange)
			{
				if (FirstValue != null)
					if (IsEqual)
						criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE_EQUAL, FirstValue);
					else
						criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE, FirstValue);

				if (LastValue != null)
					if (IsEqual)
						criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS_EQUAL, LastValue);
					else
						criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS, LastValue);
			}
			else
				criteria.Add(ParentItem.TableEnum, TzSQLOperator.EQUAL, SingleValue);

			return true;
		}

		#endregion
    }

	#region SubClasses

    #region TzLinkCriteria

    /// <summary>
    /// Treats the criterion as a yes/no test on a link column; range bounds always read as null.
    /// </summary>
    public class TzLinkCriteriaAttribute : TzCriteriaFieldAttribute
    {
        public TzLinkCriteriaAttribute(TzFilterDependentType dependType)
            : base(dependType) { }

		public override object FirstValue
        {
            get{ return null; }
            set{ base.FirstValue = null; }
        }

		public override object LastValue
        {
            get{ return null; }
            set{ base.FirstValue = null; }
		}

        public override object SingleValue
        {
			// The single value is always converted as bool, whatever the column type is.
			get { return StringToValue(DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue, typeof(bool)); }
			set { DataRow[TzCriteriaFieldFilter.singleValue].Value = ValueToString(value, typeof(bool)); }
        }

		/// <summary>
		/// Is used by TzClient.
		/// If this function returns false no filter is set for this item.
		/// </summary>
        public override bool SetCriteriaField(TzCriteria criteria)
		{
			// True emits "column <> -1", false emits "column = -1". Enabled is evaluated again for
			// the return value.
			if (Enabled)
			{
				TzSQLOperator op = TzSQLOperator.NOT_EQUAL;
				if ((bool)SingleValue == false) op = TzSQLOperator.EQUAL;
				criteria.Add(ParentItem.TableEnum, op, -1);
			}

			return Enabled;
		}
    }

	#endregion

	#region TzTextCriteria

	/// <summary>
	/// Builds a LIKE condition from the single value; m_isCS selects the case-sensitive operator.
	/// </summary>
	public class TzTextCriteriaAttribute : TzCriteriaFieldAttribute
    {
		private bool m_isCS;

		public TzTextCriteriaAttribute(TzFilterDependentType dependType)
			: base(dependType)
		{
			m_isCS	= false;
		}

		public TzTextCriteriaAttribute(TzFilterDependentType dependType, bool isCS)
			: base(dependType)
		{
			m_isCS	= isCS;
		}

		/// <summary>
		/// Is used by TzClient.
		/// If this function returns false no filter is set for this item.
		/// </summary>
		public override bool SetCriteriaField(TzCriteria criteria)
		{
			if (Enabled)
			{
				// A range, which can still be set through the base setters, is handled like any
				// other criterion despite OnlySingle.
				if (IsRange) return base.SetCriteriaField(criteria);

				TzSQLOperator op = TzSQLOperator.LIKE_ESCAPE;
				if (m_isCS) op = TzSQLOperator.LIKE_ESCAPE_CS;

				criteria.Add(ParentItem.TableEnum, op, ReformatToServerString(SingleValue.ToString()));
			}

			return Enabled;
		}

		/// <summary>
		/// Gets whether the use of a range is disabled.
		/// </summary>
		public override bool OnlySingle
		{
			get{return true;}
		}

		private string ReformatToServerString(string inputString)
		{
			string returnString = string.Empty;

			bool maskChar = false;
			string lastC = null;

			foreach (char c in inputString)
			{
				switch (c.ToString())
				{
					case "_":
					case "%":
						if (maskChar)
						{
							returnString += "//";
							maskChar = false;
						}
						returnString += "/" + c.ToString();
						break;
					// A "/" right after a masking "/" emits the pair and clears the mask;
					// otherwise it starts a new mask for the next character.
					case "/":
						{
							if (lastC != null && lastC == "/")
							{
								if (maskChar)
								{
									returnString += "/";
									returnString += "/";
									maskChar = false;
									break;
								}
							}
							maskChar = true;
							break;
						}
					case "?":
						{
							if (maskChar)
							{
								returnString += c.ToString();
								maskChar = false;
								break;
							}
							else	
							{
								returnString += "_";
								break;
							}
						}
					case "*":
						{
							if (maskChar)
							{
								returnString += c.ToString();
								maskChar = false;
								break;
							}
							else	
							{
								returnString += "%";
								break;
							}
						}
					default:
						if (maskChar)
						{
							returnString += "//";
							maskChar = false;
						}
						returnString += c.ToString();
						break;
				}
				lastC = c.ToString();
			}
			return returnString;
		}
	}

	#endregion

    #region TzDateTimeJockerCriteria

    /// <summary>
    /// Values stay plain strings (date expressions) and are resolved to DateTime only when the
    /// criteria are built.
    /// </summary>
    public class TzDateTimeJockerCriteriaAttribute : TzCriteriaFieldAttribute
    {
        public TzDateTimeJockerCriteriaAttribute() : base(TzFilterDependentType.Client)
        {}

		protected override string ValueToString(object objectValue, Type objectType)
		{
			if (objectValue == null)
				return string.Empty;
			return objectValue.ToString();
		}

		/// <summary>
		/// No type conversion: the trimmed cell text is returned as is, or null when empty.
		/// </summary>
		protected override object StringToValue(string stringValue, Type objectType)
        {
            if (stringValue == string.Empty)
                return null;
			return stringValue;
		}

		public override bool SetCriteriaField(TzCriteria criteria)
		{
			if (!Enabled) return false;

			// The manager resolves each expression against the owning view's current begin and end
			// dates.
			TzDateTimeJockerManager jocker = new TzDateTimeJockerManager(
				ParentItem.DataView.BeginDate,
				ParentItem.DataView.EndDate);

			// Range bounds are always inclusive here; IsEqual is not consulted.
			if (IsRange)
			{
				if (FirstValue != null)
				{
					DateTime firstDateTime;
					jocker.GetDate(FirstValue.ToString(), out firstDateTime);
					criteria.Add(ParentItem.TableEnum, TzSQLOperator.MORE_EQUAL, firstDateTime);
				}
				if (LastValue != null)
				{
					DateTime lastDateTime;
					jocker.GetDate(LastValue.ToString(), out lastDateTime);
					criteria.Add(ParentItem.TableEnum, TzSQLOperator.LESS_EQUAL, lastDateTime);
                }
			}
			else
			{
				DateTime singleDateTime;
				jocker.GetDate(SingleValue.ToString(), out singleDateTime);
				criteria.Add(ParentItem.TableEnum, TzSQLOperator.EQUAL, singleDateTime);
			}

			return true;
		}
    }

    #endregion
	#endregion

    #endregion
}
