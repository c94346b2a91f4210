/*
 * Turns report text templates into final text by replacing placeholders with values from row 0 of
 * tables in a DataSet. A placeholder is either a path "[Table].[Column]" or an alias "[name]".
 * Aliases come from enum values carrying TzDSStringAlias attributes and from the columns of the
 * "ReportFilter" and "Current_Date" tables, and they are rebuilt whenever DS changes. Named
 * templates registered by OnRegisterStrings live in Strings and can be exchanged with DataTables.
 * The localized variants swap alias names with their translated LocName, so users edit translated
 * names while the stored text keeps the canonical ones.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

namespace IxtaVik
{
    public class TzDSStringBuilder: Attribute
    {
        /// <summary>
        /// DS is set before Init so that the column aliases of the DataSet's tables are registered;
        /// the parameterless form registers only enum aliases until DS is assigned.
        /// </summary>
        public TzDSStringBuilder(DataSet ds)
        {
            m_DS = ds;
            // Init runs from the base constructor, so overrides of OnRegisterStrings and the alias
            // hooks execute before any derived constructor body and must not rely on derived
            // fields.
            Init();
        }
        public TzDSStringBuilder()
        {
            Init();
        }

        //Aliases in user text
        //[path:table name].[path:column name]
        public const string pathRegEx = @"(?<path>\[\w*\].\[\w*\])";
        //[alias:alias name]
        public const string aliasRegEx = @"(?<alias>\[[\w#]*\])";

        private DataSet m_DS;

        public TzCustomIndexer<String, TzDSStringAlias> Aliases
        {
            get
            {
                return m_htAliases;
            }
        }

        public DataSet DS
        {
            get
            {
                return m_DS;
            }
            set
            {
                // Assigning the same DataSet again skips the rebuild; any other value, including
                // null, rebuilds the alias tables from scratch.
                if (value != m_DS)
                {
                    m_DS = value; ResetAlias();
                }
            }
        }

        public TzCustomIndexer<String, String> Strings
        {
            get
            {
                return m_strings;
            }
        }

        /// <summary>
        /// Rewrites each "[name]" whose alias has a localized name into "[LocName]"; names with no
        /// alias or no LocName stay as written. The name must be registered, since a missing key
        /// yields null and Regex.Replace rejects null input.
        /// </summary>
        public string GetLocalizedString(string innerString)
        {
            string res = Strings[innerString];
            Regex reg = new Regex(aliasRegEx);
            return reg.Replace(res, new MatchEvaluator(AliasReplaceToLocalization));
        }

        /// <summary>
        /// Stores text typed with localized alias names after turning each "[LocName]" back into
        /// "[first alias]". Example: an alias with Aliases {"Today"} and LocName "Heute" turns
        /// "[Heute]" into "[Today]" before storing.
        /// </summary>
        public void SetLocalizedString(string innerString, string stringValue)
        {
            Regex reg = new Regex(aliasRegEx);

            Strings[innerString] = reg.Replace(stringValue, new MatchEvaluator(AliasReplaceFromLocalization));
        }

        public string ParseLocalizedString(string innerString)
        {
            return ParseLocalizedText(Strings[innerString]);
        }

        /// <summary>
        /// Works like ParseText but first converts localized alias names to canonical ones, so text
        /// mixing both forms resolves. Without a DataSet the input comes back untouched, not even
        /// de-localized.
        /// </summary>
        public string ParseLocalizedText(string inputText)
        {
            if (DS == null)
                return inputText;

            Regex reg = new Regex(aliasRegEx);
            string text = reg.Replace(inputText, new MatchEvaluator(AliasReplaceFromLocalization));

            // Paths are replaced before aliases because aliasRegEx also matches each bracketed
            // half of a path; replacing aliases first would resolve "[Table]" and "[Column]"
            // separately.
            reg = new Regex(pathRegEx);
            text = reg.Replace(text, new MatchEvaluator(StringReplace));

            reg = new Regex(aliasRegEx);
            return reg.Replace(text, new MatchEvaluator(StringReplace));
        }

        /// <summary>
        /// Example: with DS holding table "ReportFilter" whose row 0 has Region "North", "Sales
        /// [ReportFilter].[Region]" becomes "Sales North". A path that resolves to nothing keeps
        /// its text and then goes through the alias pass.
        /// </summary>
        public string ParseText(string inputText)
        {
            if (DS == null)
                return inputText;

            string text = inputText;
            Regex reg = new Regex(pathRegEx);
            text = reg.Replace(inputText, new MatchEvaluator(StringReplace));

            reg = new Regex(aliasRegEx);
            return reg.Replace(text, new MatchEvaluator(StringReplace));
        }

        public string ParseString(string innerString)
        {
            return ParseText(m_strings[innerString]);
        }

        /// <summary>
        /// Produces one ReportString row per registered name holding its raw, unparsed template;
        /// the rows follow the indexer's hashtable key order, not registration order.
        /// </summary>
        public DataTable GetStringDataTable()
        {
            TzDataTable dt = new TzDataTable(TzTable.ReportString);

            foreach (string str in m_strings)
            {
                TzDataRow dr = dt.NewRow();
                dt.Rows.Add(dr);
                dr[TzReportStringFilter.stringName].Value = str;
                dr[TzReportStringFilter.stringValue].Value = Strings[str];
            }

            return dt.Export();
        }

        /// <summary>
        /// Builds a single-row table with one column per registered name, each cell holding that
        /// template's parsed text, e.g. column "mainTitle" with the resolved title.
        /// </summary>
        public DataTable GetParsedStringDataTable()
        {
            DataTable dt = new DataTable(TzTableProvider.Instance.GetTableName(TzTable.ReportString));
            dt.Rows.Add(dt.NewRow());

            foreach (string str in m_strings)
            {
                dt.Columns.Add(str);
                dt.Rows[0][str] = ParseString(str);
            }

            return dt;
        }

        /// <summary>
        /// Only names already registered are updated, and both name and value are trimmed; unknown
        /// names in the table are ignored, and registered names missing from it keep their current
        /// text.
        /// </summary>
        public void SetStringDataTable(DataTable dtString)
        {
            TzDataTable fdt = new TzDataTable(TzTable.ReportString);
            foreach (DataRow dr in dtString.Rows)
            {
                TzDataRow tZdr = new TzDataRow(TzTable.ReportString);
                tZdr.Import(dr);
                if (m_strings.Contains(tZdr[TzReportStringFilter.stringName].StringTrimValue))
                    Strings[tZdr[TzReportStringFilter.stringName].StringTrimValue] = tZdr[TzReportStringFilter.stringValue].StringTrimValue;
            }
        }

        /// <summary>
        /// The "_Report_"-prefixed table wins when both exist; the method returns false and changes
        /// nothing when neither table is present.
        /// </summary>
        public bool SetStringDataTable(DataSet ds)
        {
            string tName = TzTableProvider.Instance.GetTableName(TzTable.ReportString);
            if (ds.Tables.Contains("_Report_" + tName))
            {
                SetStringDataTable(ds.Tables["_Report_" + tName]);
                return true;
            }
            if (ds.Tables.Contains(tName))
            {
                SetStringDataTable(ds.Tables[tName]);
                return true;
            }
            return false;
        }

        public List<TzDSStringAlias> GetPublicAliases()
        {
            List<TzDSStringAlias> result = new List<TzDSStringAlias>();
            // Walks the registration list, not the indexer, so an alias registered under several
            // names appears once, in registration order.
            foreach (TzDSStringAlias alias in m_aliases)
            {
                if (alias.IsPublic)
                    result.Add(alias);
            }
            return result;
        }

        private string GetFormatAlias(string aliasName)
        {
            return "[" + aliasName + "]";
        }

        void Init()
        {
            m_strings = new TzCustomIndexer<String, String>();
            OnRegisterStrings(m_strings);

            ResetAlias();
        }

        TzDSStringAlias GetAlias(Enum aliasEnum)
        {
            return TzAttributProvider.GetAttribute(aliasEnum, typeof(TzDSStringAlias)) as TzDSStringAlias;
        }

        private string StringReplace(Match match)
        {
            if (match.Success)
            {
                TzDSStringItem item = new TzDSStringItem(match.Value, this);
                return item.Value;
            }
            return match.Value;
        }

        private string AliasReplaceToLocalization(Match match)
        {
            if (match.Success)
            {
                // The inner regex strips the brackets to get the bare name, e.g. "Today" from
                // "[Today]"; the lookup below is case-insensitive because AliasIndexer lower-cases
                // keys.
                Regex reg = new Regex(@"\[(?<AliasName>[\w#]*)\]");
                Match m = reg.Match(match.Value);
                if (m.Success)
                {
                    if (Aliases.Contains(m.Groups["AliasName"].Value))
                    {
                        TzDSStringAlias alias = Aliases[m.Groups["AliasName"].Value];
                        if (alias.LocName != string.Empty)
                        {
                            return GetFormatAlias(alias.LocName);
                        }
                    }
                }
            }
            return match.Value;
        }

        private string AliasReplaceFromLocalization(Match match)
        {
            if (match.Success)
            {
                Regex reg = new Regex(@"\[(?<AliasName>[\w#]*)\]");
                Match m = reg.Match(match.Value);
                if (m.Success)
                {
                    if (m_htLocAliases.Contains(m.Groups["AliasName"].Value))
                    {
                        TzDSStringAlias alias = m_htLocAliases[m.Groups["AliasName"].Value];
                        // An alias with no names cannot be written back, so the localized
                        // placeholder is kept.
                        if (alias.Aliases.Length > 0)
                        {
                            return GetFormatAlias(alias.Aliases[0]);
                        }
                    }
                }
            }
            return match.Value;
        }

        /// <summary>
        /// Rebuilds both lookup tables from the registration hooks. When two aliases share a name
        /// or a LocName, the first registered keeps it, so enum-defined aliases take precedence
        /// over DataSet column names.
        /// </summary>
        void ResetAlias()
        {
            m_aliases = new List<TzDSStringAlias>();
            m_htAliases = new AliasIndexer();
            m_htLocAliases = new AliasIndexer();
            OnRegiterAliases(m_aliases);

            foreach (TzDSStringAlias alias in m_aliases)
            {
                foreach (string aliasName in alias.Aliases)
                {
                    if (!m_htAliases.Contains(aliasName))
                    {
                        m_htAliases.Add(aliasName, alias);
                    }
                }
                
                if (alias.LocName != string.Empty)
                {
                    if (!m_htLocAliases.Contains(alias.LocName))
                        m_htLocAliases.Add(alias.LocName, alias);
                }
            }
        }

        /// <summary>
        /// Enum-defined aliases are added first, then one alias per column of each listed table
        /// when DS is set. Each value of the listed enum types is expected to carry a
        /// TzDSStringAlias attribute, since ResetAlias reads every entry.
        /// </summary>
        protected virtual void OnRegiterAliases(List<TzDSStringAlias> aliases)
        {
            //Bus. logic defined aliases
            foreach(System.Type enum_type in OnGetAliasesEnums())
            {
                foreach (Enum value in System.Enum.GetValues(enum_type))
                {
                    aliases.Add(GetAlias(value));
                }
            }

            if (DS != null)
            {
                foreach (string tableName in OnGetAliasesTableName())
                {
                    if (DS.Tables.Contains(tableName))
                    {
                        // Unlike TzDSStringItem and SetStringDataTable, this tries the plain table
                        // name before the "_Report_"-prefixed one.
                        foreach (DataColumn col in DS.Tables[tableName].Columns)
                            aliases.Add(new TzDSStringAlias(col));
                    }
                    else if (DS.Tables.Contains("_Report_" + tableName))
                    {
                        foreach (DataColumn col in DS.Tables["_Report_" + tableName].Columns)
                            aliases.Add(new TzDSStringAlias(col));
                    }
                    
                }
            }
        }

        protected virtual List<System.Type> OnGetAliasesEnums()
        {
            // Subclasses append their own enum types to this list after calling the base, so the
            // base aliases come first and win name clashes.
            return new List<System.Type>(new System.Type[] { typeof(TzBaseStringAliases) });
        }

        protected virtual String[] OnGetAliasesTableName()
        {
            return new string[] { "ReportFilter" , "Current_Date"};
        }

        protected virtual void OnRegisterStrings(TzCustomIndexer<String, String> strings)
        {
            strings.Add("mainTitle", string.Empty);
            strings.Add("mainFooter", string.Empty);
        }

        TzCustomIndexer<String, String> m_strings;
        AliasIndexer m_htAliases;
        AliasIndexer m_htLocAliases;
        string m_text = string.Empty;
        List<TzDSStringAlias> m_aliases;
    }

    public abstract class TzCOABaseDSStringBuilder : TzDSStringBuilder
    {
        /// <summary>
        /// Registers the base names plus the balance and PL titles and seven numbered columns for
        /// each; adding a name twice would throw from the underlying Hashtable.
        /// </summary>
        protected override void OnRegisterStrings(TzCustomIndexer<String, String> strings)
        {
            base.OnRegisterStrings(strings);
            strings.Add("balanceTitle", string.Empty);
            strings.Add("PLTitle", string.Empty);
            strings.Add("balanceColumn1", string.Empty);
            strings.Add("balanceColumn2", string.Empty);
            strings.Add("balanceColumn3", string.Empty);
            strings.Add("balanceColumn4", string.Empty);
            strings.Add("balanceColumn5", string.Empty);
            strings.Add("balanceColumn6", string.Empty);
            strings.Add("balanceColumn7", string.Empty);
            strings.Add("PLColumn1", string.Empty);
            strings.Add("PLColumn2", string.Empty);
            strings.Add("PLColumn3", string.Empty);
            strings.Add("PLColumn4", string.Empty);
            strings.Add("PLColumn5", string.Empty);
            strings.Add("PLColumn6", string.Empty);
            strings.Add("PLColumn7", string.Empty);
        }
    }

    public class TzCOAPeriodsDSStringBuilder : TzCOABaseDSStringBuilder
    {
        protected override List<System.Type> OnGetAliasesEnums()
        {
            // Adds TzCOAPeriodsStringAliases after the base enums, so its aliases lose any name
            // clash with TzBaseStringAliases.
            List<System.Type> result = base.OnGetAliasesEnums();
            result.Add(typeof(TzCOAPeriodsStringAliases));
            return result;
        }
    }

    public class TzCOAAmountDSStringBuilder : TzDSStringBuilder
    {
        protected override void OnRegisterStrings(TzCustomIndexer<String, String> strings)
        {
            // Registers only two numbered columns per section, unlike TzCOABaseDSStringBuilder.
            base.OnRegisterStrings(strings);
            strings.Add("balanceTitle", string.Empty);
            strings.Add("PLTitle", string.Empty);
            strings.Add("balanceColumn1", string.Empty);
            strings.Add("balanceColumn2", string.Empty);
            strings.Add("PLColumn1", string.Empty);
            strings.Add("PLColumn2", string.Empty);
        }

        protected override List<System.Type> OnGetAliasesEnums()
        {
            List<System.Type> result = base.OnGetAliasesEnums();
            result.Add(typeof(TzCOAAmountStringAliases));
            return result;
        }
    }

    public class TzCostCenterAmountDSStringBuilder : TzCOAAmountDSStringBuilder
    {
        protected override List<System.Type> OnGetAliasesEnums()
        {
            List<System.Type> result = base.OnGetAliasesEnums();
            result.Add(typeof(TzCostCenterAmountStringAliases));
            return result;
        }
    }

    public class TzCOADSStringBuilder : TzCOABaseDSStringBuilder
    {
        protected override List<System.Type> OnGetAliasesEnums()
        {
            List<System.Type> result = base.OnGetAliasesEnums();
            result.Add(typeof(TzCOAStringAliases));
            return result;
        }
    }
}
