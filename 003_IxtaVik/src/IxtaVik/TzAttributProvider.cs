/*
 * Reads custom attributes from enum members and enum types through reflection. It turns them into
 * display names, SQL column expressions, join descriptions and parameter lists, caching each
 * result in a static Hashtable keyed by enum value, Type or type name. The per-attribute getters
 * each cache one attribute kind, and the name, join and parameter builders are layered on top of
 * them. GetFullName, GetLongName and GetJoinStrings all follow the same chain of
 * TzReferenceAttribute links from member to member, growing one table alias per hop. The attribute
 * and name caches each lock on their own Hashtable while looking up and filling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace IxtaVik
{
    public class TzAttributProvider
    {
        /// <summary>
        /// Caches of computed results: full and long SQL expressions, short column names, join
        /// lists, parameter lists and enum value lists. The constructor arguments are only initial
        /// capacities.
        /// </summary>
        static Hashtable hashFullNames= new Hashtable(500);
        static Hashtable hashLongNames= new Hashtable(500);
        static Hashtable hashShortNames= new Hashtable(500);
        static Hashtable hashJoins= new Hashtable(100);
        static Hashtable hashParameters= new Hashtable(100);
        static Hashtable hashEnums= new Hashtable(100);

        /// <summary>
        /// hashEnumName caches display names. The other tables cache looked-up attributes, and they
        /// store null for members that lack the attribute, so a later miss is also answered from
        /// the cache. hashSetupTableAttribute is keyed by Type.FullName instead of by enum value.
        /// </summary>
        static Hashtable hashEnumName = new Hashtable(1000);
        static Hashtable hashFieldAttribute= new Hashtable(500);
        static Hashtable hashReferenceAttribute= new Hashtable(500);
        static Hashtable hashJoinAttribute = new Hashtable(500);
        static Hashtable hashSQLQueryAttribute = new Hashtable(100);
        static Hashtable hashTableSettingsAttribute = new Hashtable(100);
        static Hashtable hashSetupTableAttribute= new Hashtable(100);
        static Hashtable hashNameAttribute= new Hashtable(100);
        static Hashtable hashCommandAttribute= new Hashtable(500);
        static Hashtable hashCommandErrorAttribute= new Hashtable(1000);
        static Hashtable hashRecursiveFieldAttribute= new Hashtable(500);
        static Hashtable hashRecursiveReferenceAttribute= new Hashtable(500);
        static Hashtable hashLocalizationAttribute = new Hashtable(1000);

        #region Локализованный текст / Localized text
        /// <summary>
        /// Get name of Enum value
        /// </summary>
        /// <param name="value">Enumvalue</param>
        public static string GetName(Enum value)
        {
            string answer;
            // Lookup and computation run under one lock, so concurrent callers for the same value
            // compute it only once.
            lock (hashEnumName)
            {
                answer = (string)hashEnumName[value];
                if (answer == null)
                {
                    answer= GetNameCore(value);
                    hashEnumName.Add(value, answer);
                }
            }
            return answer;
        }
        /// <summary>
        /// Not cached; it reflects over the member on every call.
        /// </summary>
        public static AlternateNameAttribute  GetAlternateName(Enum value)
        {
            return GetAttribute(value, typeof(AlternateNameAttribute)) as AlternateNameAttribute; 
        }
        /// <summary>
        /// Takes the first source found, in a fixed priority. Table settings are tried only for
        /// TzTable values and the command attribute only for TzCommand values; after them come the
        /// reference attribute, the field attribute and NameAttribute. The last resort is
        /// TzLocalization.GetEnumText, which returns the member name when there is no localization
        /// attribute.
        /// </summary>
        private static string GetNameCore(Enum value)
        {
            if (value is TzTable)
            {
                TzTableSettingsAttribute tableSettingstAttribute = TzAttributProvider.GetTableSettingsAttribute(value);
                if (tableSettingstAttribute != null)
                {
                    return tableSettingstAttribute.ToString();
                }
            }
            if (value is TzCommand)
            {
                TzCommandAttribute commandAttribute = TzAttributProvider.GetCommandAttribute(value);
                if (commandAttribute != null)
                {
                    return commandAttribute.ToString();
                }
            }
            TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(value);
            if (referenceAttribute != null)
            {
                return referenceAttribute.ToString();
            }
            TzFieldAttribute fieldAttribute = TzAttributProvider.GetFieldAttribute(value);
            if (fieldAttribute != null)
            {
                return fieldAttribute.ToString();
            }

            NameAttribute nameAttribute = TzAttributProvider.GetNameAttribute(value);
            if (nameAttribute != null)
            {
                return nameAttribute.Name;
            }
            return TzLocalization.GetEnumText(value);
        }

        /// <summary>
        /// Get short name
        /// </summary>
        public static string GetShortName(Enum value)
        {
            string answer;
            lock (hashShortNames)
            {
                answer = (string)hashShortNames[value];
                if (answer == null)
                {
                    answer= GetShortNameCore(value);
                    hashShortNames.Add(value, answer);
                }
            }
            return answer;
        }
        /// <summary>
        /// A reference attribute wins over a field attribute. A member with neither throws, so only
        /// column-like members may be passed.
        /// </summary>
        private static string GetShortNameCore(Enum value)
        {
            TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(value);
            if (referenceAttribute != null)
            {
                return referenceAttribute.Name;
            }
            TzFieldAttribute fieldAttribute = TzAttributProvider.GetFieldAttribute(value);
            if (fieldAttribute != null)
            {
                return fieldAttribute.Name;
            }
            throw new Exception("GetShortName");
        }

        /// <summary>
        /// Full form is the column expression without an " AS alias" suffix. It is cached apart
        /// from the long form because the two can differ only in that suffix.
        /// </summary>
        public static string GetFullName(Enum value)
        {
            string answer;
            lock (hashFullNames)
            {
                answer = (string)hashFullNames[value];
                if (answer == null)
                {
                    answer = GetFullLongNameCore(value,true);
                    hashFullNames.Add(value, answer);
                }
            }
            return answer;

        }

        /// <summary>
        /// Long form appends " AS " plus the member's short name, so the expression can serve as a
        /// named SQL select column. For a plain field of the member's own table it equals the full
        /// form.
        /// </summary>
        public static string GetLongName(Enum value)
        {
            string answer;
            lock (hashLongNames)
            {
                answer = (string)hashLongNames[value];
                if (answer == null)
                {
                    answer = GetFullLongNameCore(value,false);
                    hashLongNames.Add(value, answer);
                }
            }
            return answer;
        }
        /// <param name="FullOrLong"> true - FullName, false - LongName </param>
        private static string GetFullLongNameCore(Enum value,bool FullOrLong)
        {
            TzFieldAttribute fieldAttribute;
            TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(value);
            StringBuilder stringBuilder = new StringBuilder();
            if (referenceAttribute != null)
            {
                // The alias starts as the owning table's name, read from the enum type's
                // TzSetupTableAttribute, so this branch needs that attribute on the type.
                TzSetupTableAttribute setupTableAttribute = TzAttributProvider.GetSetupTableAttribute(value.GetType());
                stringBuilder.Append(setupTableAttribute.TableName);
                Enum currentMember = value;
                TzReferenceAttribute rec;
                // Follows reference links until a member has no TzReferenceAttribute. Each hop
                // appends the join's optional prefix and its table name, which is the same alias
                // GetJoinStringsCore gives the joined table, so the expression points at the right
                // join.
                while(true)
                {
                    rec = TzAttributProvider.GetReferenceAttribute(currentMember);
                    if (rec == null)
                    {
                        break;
                    }
                    Enum joinEnum = rec.JoinEnum;
                    TzJoinAttribute joinAttribute = TzAttributProvider.GetJoinAttribute(joinEnum);
                    if (joinAttribute != null)
                    {
                        // A join member without TzJoinAttribute throws, and so does a join that
                        // has no info for the referenced member.
                        TzReferenceInfo info = joinAttribute.GetInfo(rec.ReferenceEnum);
                        if (info == null)
                        {
                            throw new Exception("TzReference: join not exist");
                        }
                        Enum keyEnum = info.keyEnum;
                        if (!string.IsNullOrEmpty(info.tablePreffix))
                        {
                            stringBuilder.Append(info.tablePreffix);
                        }
                        stringBuilder.Append(info.tableName);
                    }
                    else
                    {
                        throw new Exception("JoinEnum must have JoinAttribute");
                    }
                    currentMember = rec.ReferenceEnum;
                }
                // currentMember is now the end of the chain. If it has no TzFieldAttribute,
                // control falls through to the direct-field case for the starting value.
                fieldAttribute = TzAttributProvider.GetFieldAttribute(currentMember);
                if (fieldAttribute != null)
                {
                    // Without field SQL, the reference's own SQL is used, and every <?> in it
                    // becomes the aliased column (an empty SQL gives just that column). With field
                    // SQL, its [%Table%] placeholders are all rewritten to the chain alias and the
                    // result is wrapped in parentheses.
                    if (string.IsNullOrEmpty(fieldAttribute.SQL))
                    {
                        return ReplaceReferencePlaceholder(referenceAttribute.SQL, stringBuilder.ToString(), currentMember) + (FullOrLong ? string.Empty : " AS " + GetShortName(value));
                    }
                    else
                    {
                        // Field is TzFieldAttribute & has SQLText
                        return " ( " + ReplaceTablePlaceholders(fieldAttribute.SQL, stringBuilder.ToString()) + ")" + (FullOrLong ? string.Empty : " AS " + GetShortName(value));
                    }
                }
            }
            // A field of the enum's own table. A plain field becomes [Table].column; a field with
            // SQL text has its table placeholders rewritten to the owning table's name.
            fieldAttribute = TzAttributProvider.GetFieldAttribute(value);
            if (fieldAttribute != null)
            {
                TzSetupTableAttribute setupTableAttribute2 = TzAttributProvider.GetSetupTableAttribute(value.GetType());
                if (string.IsNullOrEmpty(fieldAttribute.SQL))
                {
                    // No " AS " suffix is added here, so full and long names are identical for
                    // plain fields.
                    return "[" + setupTableAttribute2.TableName + "]." + TzAttributProvider.GetShortName(value);
                }
                else
                {
                    // Field is TzFieldAttribute & has SQLText
                    return " ( " + ReplaceTablePlaceholders(fieldAttribute.SQL, setupTableAttribute2.TableName) + ")" + (FullOrLong ? string.Empty : " AS " + GetShortName(value));
                }
            }
            // No alias is passed, so each [%Name%] placeholder becomes its own table's name; for
            // example [%Client%] becomes [Client].
            TzSQLQueryAttribute sQLQueryAttribute = TzAttributProvider.GetSQLQueryAttribute(value);
            if (sQLQueryAttribute != null)
            {
                return ReplaceTablePlaceholders(sQLQueryAttribute.SQL, null);
            }

            throw new Exception("GetFullLongNameCore");
        }
        /// <summary>
        /// Convert source sql according to attributes
        /// </summary>
        private static string ReplaceReferencePlaceholder(string sql, string tableName, Enum refEnum)
        {
            //Convert ref
            string replacementString = "[" + tableName + "]." + TzAttributProvider.GetShortName(refEnum);
            // Empty or null SQL means the reference is just the aliased column.
            if (string.IsNullOrEmpty(sql))
            {
                return replacementString;
            }
            // Every literal <?> is replaced by the aliased column. For example, "ISNULL(<?>,0)"
            // with alias OrdersClient and column Name becomes "ISNULL([OrdersClient].Name,0)".
            MatchCollection matches = Regex.Matches(sql, @"\<\?\>");
            if (matches.Count > 0)
            {
                List<string> lst = new List<string>();
                string match;
                foreach (Match item in matches)
                {
                    match = item.Value;
                    if (!lst.Contains(match))
                    {
                        sql = sql.Replace(match, replacementString);
                    }
                }
                lst.Clear();
                lst = null;
            }
            return sql;
        }
        /// <summary>
        /// Convert source sql according to attributes
        /// </summary>
        private static string ReplaceTablePlaceholders(string sql, string aliasTableName)
        {
            // replace tables
            MatchCollection matches = Regex.Matches(sql, @"\[%(?<table>[\w]+)%\]");
            // Placeholders take the form [%Name%], where Name is made of word characters. Each one
            // is replaced with [alias], or with [Name] when the alias is empty. For example,
            // "[%Client%].Total * 2" with alias OrdersClient gives "[OrdersClient].Total * 2".
            if (matches.Count > 0)
            {
                List<string> lst = new List<string>();
                string match;
                foreach (Match item in matches)
                {
                    match = item.Value;
                    if (!lst.Contains(match))
                    {
                        string name = item.Groups["table"].Value;
                        TzTableInfo info = TzTableProvider.Instance[name];
                        // With a null alias, each placeholder becomes its own table's name.
                        string alias = aliasTableName;
                        if (string.IsNullOrEmpty(alias))
                        {
                            alias = name;
                        }
                        // string.Replace rewrites every occurrence of this exact placeholder at
                        // once, so a table named several times is handled on its first match.
                        sql = sql.Replace(match, "[" + alias + "]");
                    }
                }
                lst.Clear();
                lst = null;
            }
            return sql;
        }
        #endregion



        #region FieldAttributes
        
        /// <summary>
        /// Returns an empty string, not null, when the member has no localization attribute.
        /// </summary>
        public static string GetLocalizationText(Enum enumField)
        {
            TzLocalizationAttribute localizationAttribute = TzAttributProvider.GetLocalizationAttribute(enumField);
            if (localizationAttribute == null)
            {
                return string.Empty;
            }
            return localizationAttribute.Text;
        }
        /// <summary>
        /// Cached reflection lookup. ContainsKey is used instead of a null check so that a cached
        /// null also counts as a hit. The getters below follow the same pattern.
        /// </summary>
        public static TzFieldAttribute GetFieldAttribute(Enum enumField)
        {
            TzFieldAttribute attribute = null;
            lock (hashFieldAttribute)
            {
                if (hashFieldAttribute.ContainsKey(enumField))
                {
                    attribute = (TzFieldAttribute)hashFieldAttribute[enumField];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzFieldAttribute)) as TzFieldAttribute;
                    hashFieldAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// A non-null result marks a member whose value comes from another table through JoinEnum
        /// and ReferenceEnum.
        /// </summary>
        public static TzReferenceAttribute GetReferenceAttribute(Enum enumField)
        {
            TzReferenceAttribute attribute = null;
            lock (hashReferenceAttribute)
            {
                if (hashReferenceAttribute.ContainsKey(enumField))
                {
                    attribute = (TzReferenceAttribute)hashReferenceAttribute[enumField];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzReferenceAttribute))  as TzReferenceAttribute;
                    hashReferenceAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// Called on the JoinEnum of a reference; the name and join builders throw when it returns
        /// null.
        /// </summary>
        public static TzJoinAttribute GetJoinAttribute(Enum enumField)
        {
            TzJoinAttribute attribute = null;
            lock (hashJoinAttribute)
            {
                if (hashJoinAttribute.ContainsKey(enumField))
                {
                    attribute = (TzJoinAttribute)hashJoinAttribute[enumField];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzJoinAttribute))  as TzJoinAttribute;
                    hashJoinAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// GetNameCore consults this only for TzTable values.
        /// </summary>
        public static TzTableSettingsAttribute GetTableSettingsAttribute(Enum enumField)
        {
            TzTableSettingsAttribute attribute = null;
            lock (hashTableSettingsAttribute)
            {
                if (hashTableSettingsAttribute.ContainsKey(enumField))
                {
                    attribute = (TzTableSettingsAttribute)hashTableSettingsAttribute[enumField];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzTableSettingsAttribute))  as TzTableSettingsAttribute;
                    hashTableSettingsAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// Reads the attribute from the enum type itself rather than from a member, and caches it
        /// by the type's FullName.
        /// </summary>
        public static TzSetupTableAttribute GetSetupTableAttribute(Type type)
        {
            TzSetupTableAttribute attribute = null;
            lock (hashSetupTableAttribute)
            {
                if (hashSetupTableAttribute.ContainsKey(type.FullName))
                {
                    attribute = (TzSetupTableAttribute)hashSetupTableAttribute[type.FullName];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(type, typeof(TzSetupTableAttribute))  as TzSetupTableAttribute;
                    hashSetupTableAttribute.Add(type.FullName, attribute);
                }
            }
            return attribute;
        }
        public static TzSQLQueryAttribute GetSQLQueryAttribute(Enum enumField)
        {
            TzSQLQueryAttribute attribute = null;
            lock (hashSQLQueryAttribute)
            {
                if (hashSQLQueryAttribute.ContainsKey(enumField))
                {
                    attribute = (TzSQLQueryAttribute)hashSQLQueryAttribute[enumField];
                }
                else
                {
                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzSQLQueryAttribute)) as TzSQLQueryAttribute;
                    hashSQLQueryAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        public static NameAttribute GetNameAttribute(Enum enumField)
        {
            NameAttribute attribute = null;
            lock (hashNameAttribute)
            {
                if (hashNameAttribute.ContainsKey(enumField))
                {
                    attribute = (NameAttribute)hashNameAttribute[enumField];
                }
                else
                {
                    attribute = TzAttributProvider.GetAttribute(enumField, typeof(NameAttribute)) as NameAttribute;
                    hashNameAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        public static TzCommandAttribute GetCommandAttribute(Enum enumField)
        {
            TzCommandAttribute attribute = null;
            lock (hashCommandAttribute)
            {
                if (hashCommandAttribute.ContainsKey(enumField))
                {
                    attribute = (TzCommandAttribute)hashCommandAttribute[enumField];
                }
                else
                {

                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzCommandAttribute))  as TzCommandAttribute;
                    hashCommandAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// Never returns null. A member without the attribute gets a fresh attribute with
        /// TzCommandError.FAULT, built outside the lock; the cache keeps the null.
        /// </summary>
        public static TzCommandErrorAttribute GetCommandErrorAttribute(Enum enumField)
        {
            TzCommandErrorAttribute attribute = null;
            lock (hashCommandErrorAttribute)
            {
                if (hashCommandErrorAttribute.ContainsKey(enumField))
                {
                    attribute = (TzCommandErrorAttribute)hashCommandErrorAttribute[enumField];
                }
                else
                {

                    attribute =  TzAttributProvider.GetAttribute(enumField, typeof(TzCommandErrorAttribute)) as TzCommandErrorAttribute;
                    hashCommandErrorAttribute.Add(enumField, attribute);
                }
            }
            
            if(attribute==null)
            {
                return new TzCommandErrorAttribute(TzCommandError.FAULT);
            }
            return attribute;
        }

        /// <summary>
        /// Follows ReferenceEnum links to the last member of the chain and returns that member's
        /// field attribute. A member without a reference returns its own field attribute. Example:
        /// A references B, B references C, and C has no reference, so A gets C's TzFieldAttribute,
        /// cached under A.
        /// </summary>
        public static TzFieldAttribute GetRecursiveFieldAttribute(Enum enumField)
        {
            TzFieldAttribute attribute = null;
            lock (hashRecursiveFieldAttribute)
            {
                if (hashRecursiveFieldAttribute.ContainsKey(enumField))
                {
                    attribute = (TzFieldAttribute)hashRecursiveFieldAttribute[enumField];
                }
                else
                {
                    TzReferenceAttribute reference = TzAttributProvider.GetReferenceAttribute(enumField);
                    if (reference != null)
                    {
                        Enum refEnum = reference.ReferenceEnum;
                        for (; ; )
                        {
                            TzReferenceAttribute reference2 = TzAttributProvider.GetReferenceAttribute(refEnum);
                            if (reference2 == null)
                            {
                                attribute = TzAttributProvider.GetFieldAttribute(refEnum);
                                hashRecursiveFieldAttribute.Add(enumField, attribute);
                                return attribute;
                            }
                            else
                            {
                                reference = reference2;
                                refEnum = reference2.ReferenceEnum;
                            }
                        }

                    }
                    attribute = TzAttributProvider.GetFieldAttribute(enumField);
                    hashRecursiveFieldAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// Returns the last reference attribute in the chain, the one whose ReferenceEnum has no
        /// reference of its own. Returns null when the member has no reference, and caches the
        /// result under the starting member.
        /// </summary>
        public static TzReferenceAttribute GetRecursiveReferenceAttribute(Enum enumField)
        {
            TzReferenceAttribute attribute = null;
            lock (hashRecursiveReferenceAttribute)
            {
                if (hashRecursiveReferenceAttribute.ContainsKey(enumField))
                {
                    attribute = (TzReferenceAttribute)hashRecursiveReferenceAttribute[enumField];
                }
                else
                {
                    attribute = TzAttributProvider.GetReferenceAttribute(enumField);
                    if (attribute != null)
                    {
                        Enum refEnum = attribute.ReferenceEnum;
                        for (; ; )
                        {
                            TzReferenceAttribute reference2 = TzAttributProvider.GetReferenceAttribute(refEnum);
                            if (reference2 == null)
                            {
                                break;
                            }
                            else
                            {
                                attribute = reference2;
                                refEnum = reference2.ReferenceEnum;
                            }
                        }

                    }
                    hashRecursiveReferenceAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        /// <summary>
        /// Cached; TzLocalization.GetEnumText uses it to decide whether a member's text is
        /// localizable.
        /// </summary>
        public static TzLocalizationAttribute GetLocalizationAttribute(Enum enumField)
        {
            TzLocalizationAttribute attribute = null;
            lock (hashLocalizationAttribute)
            {
                if (hashLocalizationAttribute.ContainsKey(enumField))
                {
                    attribute = (TzLocalizationAttribute)hashLocalizationAttribute[enumField];
                }
                else
                {
                    attribute = TzAttributProvider.GetAttribute(enumField, typeof(TzLocalizationAttribute)) as TzLocalizationAttribute;
                    hashLocalizationAttribute.Add(enumField, attribute);
                }
            }
            return attribute;
        }
        #endregion
            
        #region EnumAttributes
        /// <summary>
        /// Not cached, unlike the getters above. Returns an empty string when the member lacks the
        /// attribute, and GetDescription does the same.
        /// </summary>
        public static string ToText(Enum value)
        {
            TzTextAttribute textAttribute =TzAttributProvider.GetAttribute(value, typeof(TzTextAttribute)) as  TzTextAttribute;
            if (textAttribute != null)
            {
                return textAttribute.Text;
            }
            return string.Empty;
        }
        public static string GetDescription(Enum value)
        {
            TzDescriptionAttribute textAttribute =TzAttributProvider.GetAttribute(value, typeof(TzDescriptionAttribute)) as  TzDescriptionAttribute;
            if (textAttribute != null)
            {
                return textAttribute.Text;
            }
            return string.Empty;
        }
        public static TzDescriptionAttribute GetDescriptionAttributte(Enum value)
        {
            return TzAttributProvider.GetAttribute(value, typeof(TzDescriptionAttribute)) as  TzDescriptionAttribute;
        }
        /// <summary>
        /// Reads the attribute directly, bypassing the cache used by GetCommandErrorAttribute.
        /// Returns FAULT when the attribute is absent.
        /// </summary>
        public static TzCommandError GetCommandError(Enum value)
        {
            TzCommandErrorAttribute errorAttribute = TzAttributProvider.GetAttribute(value,typeof(TzCommandErrorAttribute)) as TzCommandErrorAttribute;
            if (errorAttribute == null)
            {
                return TzCommandError.FAULT;
            }
            return errorAttribute.Error;
        }
        public static TzReportAttribute GetReport(TzReportType type)
        {
            return TzAttributProvider.GetAttribute(type,typeof(TzReportAttribute)) as TzReportAttribute;
        }
        #endregion


        #region Joins
        /// <summary>
        /// Cached per enum value. The cached list instance itself is returned, so a caller that
        /// changes it changes what later callers receive.
        /// </summary>
        public static List<TzJoinString> GetJoinStrings(Enum value)
        {
            if (hashJoins.ContainsKey(value))
            {
                return (List<TzJoinString>)hashJoins[value];
            }
            List<TzJoinString> joins = TzAttributProvider.GetJoinStringsCore(value);
            hashJoins.Add(value, joins);
            return joins;
        }
        /// <summary>
        /// Produces one TzJoinString per reference hop, in chain order. Example: owning table
        /// Orders, a hop with an empty prefix to table Client through join member ClientFID, whose
        /// key member is ClientID. It yields join "[Client] [OrdersClient]", left
        /// "[Orders].ClientFID" and right "[OrdersClient].ClientID".
        /// </summary>
        private static List<TzJoinString> GetJoinStringsCore(Enum value)
        {
            List<TzJoinString> answer = new List<TzJoinString>();
            TzSetupTableAttribute setupTableAttribute = TzAttributProvider.GetSetupTableAttribute(value.GetType());
            // An enum type without TzSetupTableAttribute yields an empty list rather than an
            // error.
            if (setupTableAttribute == null)
            {
                return answer;
            }
            string nextJoinTableAliaseName = setupTableAttribute.TableName;
            Enum currentMember = value;
            for (; ; )
            {
                TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(currentMember);
                if (referenceAttribute == null)
                {
                    break;
                }
                Enum joinEnum = referenceAttribute.JoinEnum;
                TzJoinAttribute joinAttribute = TzAttributProvider.GetJoinAttribute(joinEnum);
                if (joinAttribute != null)
                {
                    // leftAlias is taken before the alias grows, so each hop joins from the
                    // previous hop's alias. The new alias is the old alias plus prefix plus table
                    // name, which matches what GetFullLongNameCore builds.
                    string leftAlias = "[" + nextJoinTableAliaseName + "]";
                    TzReferenceInfo info = joinAttribute.GetInfo(referenceAttribute.ReferenceEnum);
                    Enum keyEnum = info.keyEnum;
                    if (!string.IsNullOrEmpty(info.tablePreffix))
                    {
                        nextJoinTableAliaseName = nextJoinTableAliaseName + info.tablePreffix;
                    }
                    nextJoinTableAliaseName = nextJoinTableAliaseName + info.tableName;
                    string joinedTable = "[" + info.tableName + "]";
                    string joinedAlias = "[" + nextJoinTableAliaseName + "]";
                    string join = joinedTable + " " + joinedAlias;
                    string leftField = leftAlias + "." + TzAttributProvider.GetShortName(joinEnum);
                    string rightField = joinedAlias + "." + TzAttributProvider.GetShortName(keyEnum);
                    TzJoinString item = new TzJoinString(join.Trim(), leftField.Trim(), rightField.Trim());
                    answer.Add(item);
                }
                else
                {
                    throw new Exception("JoinEnum must have JoinAttribute");
                }
                currentMember = referenceAttribute.ReferenceEnum;
            }
            return answer;
        }
        #endregion

        #region Parameters
         
        /// <summary>
        /// Cached per enum value, and the same ArrayList is handed to every caller.
        /// </summary>
        public static ArrayList GetParameters(Enum enumValue)
        {
            if (hashParameters.ContainsKey(enumValue))
            {
                return (ArrayList)hashParameters[enumValue];
            }
            ArrayList parameters = TzAttributProvider.GetParametersCore(enumValue);
            hashParameters.Add(enumValue, parameters);
            return parameters;
        }
        /// <summary>
        /// The field attribute is found through the reference chain, so a referenced column takes
        /// the parameters of its target field. A field with null Parameters falls through to the
        /// query attribute. With neither, the result is an empty list.
        /// </summary>
        private static ArrayList GetParametersCore(Enum enumValue)
        {
            ArrayList answer = new ArrayList();
            TzFieldAttribute fieldAttribute = TzAttributProvider.GetRecursiveFieldAttribute(enumValue);
            if ((fieldAttribute != null) && (fieldAttribute.Parameters != null))
            {
                foreach (object item in fieldAttribute.Parameters)
                {
                    answer.Add(item);
                }
                return answer;
            }
            TzSQLQueryAttribute queryAttribute = TzAttributProvider.GetSQLQueryAttribute(enumValue);
            if (queryAttribute != null)
            {
                foreach (object item in queryAttribute.Parameters)
                {
                    answer.Add(item);
                }
                return answer;
            }
            return answer;
        }
        #endregion

        #region Command
        /// <summary>
        /// Every command needs a transaction except database restore and backup.
        /// </summary>
        public static bool IsCommandTransactionRequired(TzQuery query)
        {
            if (query.Cmd == TzCommand.CMD_DATABASE_RESTORE || query.Cmd == TzCommand.CMD_DATABASE_BACKUP)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region GetEnums
        /// <summary>
        /// A null type gets a new empty list that is not cached. Any other type is cached by Type
        /// and its list is shared.
        /// </summary>
        public static List<Enum> GetEnums(Type type)
        {
            if (type == null)
            {
                return new List<Enum>();
            }
            if (hashEnums.ContainsKey(type))
            {
                return (List<Enum>)hashEnums[type];
            }
            List<Enum> aliases = TzAttributProvider.GetEnumsCore(type);
            hashEnums.Add(type, aliases);
            return aliases;
        }
        private static List<Enum> GetEnumsCore(Type type)
        {
            // Enum.GetValues throws for a type that is not an enum.
            Array values = Enum.GetValues(type);
            List<Enum> aliases = new List<Enum>(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                aliases.Add((Enum)values.GetValue(i));
            }
            return aliases;
        }
        #endregion

        #region Роли
        /// <summary>
        /// Returns null when the member has no command attribute.
        /// </summary>
        public static TzCommandInfo GetCommandInfo(Enum value)
        {
            TzCommandAttribute commandAttribute = TzAttributProvider.GetCommandAttribute(value);
            if (commandAttribute != null)
            {
                return commandAttribute.commandInfo;
            }
            return null;
        }
        #endregion


        #region Атрибуты
        /// <summary>
        /// Attribute.GetCustomAttributes also matches attributes derived from attributType and
        /// those inherited from base types. Only the first match is returned, and null when there
        /// is none.
        /// </summary>
        public static Attribute GetAttribute(Type type, Type attributType)
        {
            Attribute[] attributes = System.Attribute.GetCustomAttributes(type, attributType);
            if (attributes.Length > 0)
            {
                return attributes[0];
            }
            return null;
        }
        /// <summary>
        /// Finds the enum field by the value's ToString() name. A combined flags value or an
        /// undefined number has no field of that name, so it yields null. GetCustomAttribute throws
        /// AmbiguousMatchException if the member carries more than one matching attribute.
        /// </summary>
        public static Attribute GetAttribute(Enum enumField, Type attributType)
        {
            Type t = enumField.GetType();
            string name = enumField.ToString();
            System.Reflection.MemberInfo member = t.GetField(name);
            if (member != null)
            {
                if (System.Attribute.IsDefined(member, attributType))
                {
                    return Attribute.GetCustomAttribute(member, attributType);
                }
            }
            return null;
        }
        public static TzTableNameAttribute GetTableNameAttribute(Type type)
        {
            return TzAttributProvider.GetAttribute(type, typeof(TzTableNameAttribute)) as TzTableNameAttribute;
        }
        /// <summary>
        /// Never returns null; when the attribute is absent it returns a new attribute with
        /// TzLicenseItemType.NONE.
        /// </summary>
        public static TzTableLicenseAttribute GetTableLicenseAttribute(Enum currEnum)
        {
            TzTableLicenseAttribute licenseAttribute = TzAttributProvider.GetAttribute(currEnum, typeof(TzTableLicenseAttribute)) as TzTableLicenseAttribute;
            if (licenseAttribute == null)
            {
                return new TzTableLicenseAttribute(TzLicenseItemType.NONE);
            }
            return licenseAttribute;
        }
        public static TzModifyTableAttribute GetModifyTableAttribute(Enum currEnum)
        {
            return TzAttributProvider.GetAttribute(currEnum, typeof(TzModifyTableAttribute)) as TzModifyTableAttribute;
        }
        /// <summary>
        /// Any attribute deriving from TzLicenseAttributeBase matches. Returns NONE when there is
        /// none.
        /// </summary>
        public static Enum GetLicenseItemType(Enum currEnum)
        {
            TzLicenseAttributeBase licenseAttribute = TzAttributProvider.GetAttribute(currEnum, typeof(TzLicenseAttributeBase)) as TzLicenseAttributeBase;
            if (licenseAttribute == null)
            {
                return TzLicenseItemType.NONE;
            }
            return licenseAttribute.Type;
        }
        /// <summary>
        /// Like the wrappers after it, reads the attribute afresh on every call with no caching,
        /// and returns null when it is absent.
        /// </summary>
        public static TzSelectFieldAttribute GetSelectFieldAttribute(Enum currEnum)
        {
            return TzAttributProvider.GetAttribute(currEnum, typeof(TzSelectFieldAttribute)) as TzSelectFieldAttribute;
        }
        public static TzCriteriaFieldAttribute GetCriteriaFieldAttribute(Enum currEnum)
        {
            return TzAttributProvider.GetAttribute(currEnum, typeof(TzCriteriaFieldAttribute)) as TzCriteriaFieldAttribute;
        }
        public static TzOrderFieldAttribute GetOrderFieldAttribute(Enum currEnum)
        {
            return TzAttributProvider.GetAttribute(currEnum, typeof(TzOrderFieldAttribute)) as TzOrderFieldAttribute;
        }
        public static TzDataView GetDataView(TzDataViewEnum dvEnum)
        {
            return TzAttributProvider.GetAttribute(dvEnum, typeof(TzDataView)) as TzDataView;
        }
        public static TzValidationRedirectFieldAttribute GetValidationRedirectFieldAttribute(Enum fieldEnum)
        {
            return TzAttributProvider.GetAttribute(fieldEnum, typeof(TzValidationRedirectFieldAttribute)) as TzValidationRedirectFieldAttribute;
        }
        public static TzValidationFieldAttribute GetValidationFieldAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzValidationFieldAttribute)) as TzValidationFieldAttribute;
        }
        public static TzSecurityFieldAttribute GetSecurityFieldAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzSecurityFieldAttribute)) as TzSecurityFieldAttribute;
        }
        public static TzGroupAccessAreaAttribute GetGroupAccessAreaAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzGroupAccessAreaAttribute)) as TzGroupAccessAreaAttribute;
        }
        public static TzAccessAreaAttribute GetAccessAreaAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzAccessAreaAttribute)) as TzAccessAreaAttribute;
        }
        public static TzCoincedenceClassAttribute GetCoincedenceClassAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzCoincedenceClassAttribute)) as TzCoincedenceClassAttribute;
        }
        public static TzCoincedenceFieldAttribute GetCoincedenceFieldAttribute(Enum enumField)
        {
            return TzAttributProvider.GetAttribute(enumField, typeof(TzCoincedenceFieldAttribute)) as TzCoincedenceFieldAttribute;
        }

        #endregion

    }
}
