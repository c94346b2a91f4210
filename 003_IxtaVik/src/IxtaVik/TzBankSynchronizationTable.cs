using System;
using System.Data;
#if	FRAMEWORK2
using System.Linq;
#endif

namespace IxtaVik
{
	public abstract class TzBankSynchronizationTable
	{
		protected const string				tableName = "SourceBank";

		#region Events
		public event TzFileProcessEventHandler	OnParseFile;
		#endregion


		#region Conctrutors

		public TzBankSynchronizationTable(string path)
		{
			Init();
			FillBankTable(path);
		}


		public TzBankSynchronizationTable()
		{
			Init();
		}
		#endregion

		#region Public Semantics

		public DataTable		Bank
		{
			get{	return	m_banks;}
		}

		#endregion

		#region Private Methods

		private void Init()
		{
			m_banks = CreateBankTable();
		}

		#endregion

		#region Abstract Methods

		protected abstract TzBankRecord	GetBankRecord(int index, DataRow dr);

		protected abstract DataTable	LoadBankTable(string path);

		#endregion

		#region Private Semantics
			private DataTable m_banks;
		#endregion

		#region Private Methods

		private void AddRecord(TzBankRecord record)
		{
			DataRow					dr;

			dr						= m_banks.NewRow();
			dr["code"]				= record.Code;
			dr["codeNew"]			= record.CodeNew;
			dr["branchID"]			= int.Parse(record.BranchID).ToString();
			dr["name"]				= record.Name;
			dr["address"]			= record.Address;
			dr["postAddress"]		= record.PostAddress;
			dr["city"]				= record.City;
			dr["bankPC"]			= record.BankPC;
			dr["swift"]				= record.SWIFT;
			dr["zipCode"]			= record.ZipCode;
			dr["countryCode"]		= record.CountryCode;

			m_banks.Rows.Add(dr);
		}
		#endregion

		public void FillBankTable(string path)
		{
			if(OnParseFile != null)
			{
				OnParseFile(new TzFileProcessEventArg(path, 0));
			}

			DataTable				fileTable;
			TzBankRecord			br;

			fileTable = LoadBankTable(path);
			foreach(DataColumn dc in fileTable.Columns)
			{
				dc.ColumnName = dc.ColumnName.Trim();
			}
			m_banks.Rows.Clear();

			int						count = 0;
			foreach(DataRow dtRow in fileTable.Rows)
			{
				br = GetBankRecord(count, dtRow);
				if(br != null)
				{
					AddRecord(br);
				}
				
				if(OnParseFile != null)
					OnParseFile(new TzFileProcessEventArg(path, (count * 100) / fileTable.Rows.Count));
				count++;
			}
			if(OnParseFile != null)
				OnParseFile(new TzFileProcessEventArg(path, 100));
		}


		/// <summary>
		/// TzBank に構築されている 標準のテーブル定義を返却する
		/// </summary>
		/// <returns></returns>
		private static DataTable CreateBankTable()
		{
			DataTable				dt = new DataTable(tableName);

			dt.Columns.Add("code", typeof(string));				// Bankコード
			dt.Columns.Add("codeNew", typeof(string));			// 新Bankコード
			dt.Columns.Add("branchID", typeof(string));			// 支店ID
			dt.Columns.Add("name", typeof(string));				// 名称
			dt.Columns.Add("address", typeof(string));			// 住所
			dt.Columns.Add("postAddress", typeof(string));		// 料金受取人払い郵便物或いは私書箱
			dt.Columns.Add("city", typeof(string));				// 郵便局所在地
			dt.Columns.Add("bankPC", typeof(string));			// 支払用郵便振替口座
			dt.Columns.Add("swift", typeof(string));			// SWIFT コード
			dt.Columns.Add("zipCode", typeof(string));			// 郵便番号
			dt.Columns.Add("countryCode", typeof(string));		// 国番号

			dt.Columns["code"].DefaultValue				= string.Empty;
			dt.Columns["codeNew"].DefaultValue			= string.Empty;
			dt.Columns["branchID"].DefaultValue			= string.Empty;
			dt.Columns["name"].DefaultValue				= string.Empty;
			dt.Columns["address"].DefaultValue			= string.Empty;
			dt.Columns["postAddress"].DefaultValue		= string.Empty;
			dt.Columns["city"].DefaultValue				= string.Empty;
			dt.Columns["bankPC"].DefaultValue			= string.Empty;
			dt.Columns["swift"].DefaultValue			= string.Empty;
			dt.Columns["zipCode"].DefaultValue			= string.Empty;
			dt.Columns["countryCode"].DefaultValue		= string.Empty;

			return dt;
		}



		private static TzCommandError CheckTable(DataSet ds)
		{
			if(!ds.Tables.Contains(tableName))
			{
				return TzCommandError.INVALID_INPUT_TABLENAME;
			}

			DataTable				dt = ds.Tables[tableName];
			DataTable				stdBankDefinision = CreateBankTable();

			foreach(DataColumn dc in stdBankDefinision.Columns)
			{
				if(!dt.Columns.Contains(dc.ColumnName))
				{
					return TzCommandError.INVALID_INPUT_FIELD_NAME;
				}

				if(dt.Columns[dc.ColumnName].DataType != dc.DataType)
				{
					return TzCommandError.INVALID_INPUT_FIELD_TYPE;
				}
			}

			return TzCommandError.OK;
		}

		public static TzCommandError GetBankTable(DataSet ds, out DataTable dtBanks)
		{
			dtBanks = null;

			TzCommandError			cmdErr = TzBankSynchronizationTable.CheckTable(ds) ;
			if(cmdErr != TzCommandError.OK)
			{
				return cmdErr;
			}

			dtBanks = ds.Tables[tableName];

			return TzCommandError.OK;
		}
	}
}
