using System.Data;
using System.Data.OleDb;
#if	FRAMEWORK2
#endif

namespace IxtaVik
{
	public abstract class TzExcelBankSyncTable : TzBankSynchronizationTable
	{
		#region Public Semantics

		#region Regional

		protected abstract string				BankSheetName			{get;}
		protected virtual int					CodeColumnIndex			{get{return 1;}}
		protected abstract string				CodeColumnName			{get;}

		protected virtual int					BranchIDColumnIndex		{get{return 2;}}
		protected abstract string				BranchIDColumnName		{get;}

		protected virtual int					CodeNewColumnIndex		{get{return 3;}}
		protected abstract string				CodeNewColumnName		{get;}

		protected virtual int					NameColumnIndex			{get{return 12;}}
		protected abstract string				NameColumnName			{get;}

		protected virtual int					AddressColumnIndex		{get{return 13;}}
		protected abstract string				AddressColumnName		{get;}

		protected virtual int					PostAddressColumnIndex	{get{return 14;}}
		protected abstract string				PostAddressColumnName	{get;}

		protected virtual int					ZipCodeColumnIndex		{get{return 15;}}
		protected abstract string				ZipCodeColumnName		{get;}

		protected virtual int					CityColumnIndex			{get{return 16;}}
		protected abstract string				CityColumnName			{get;}

		protected virtual int					CountryCodeColumnIndex	{get{return 20;}}
		protected abstract string				CountryCodeColumnName	{get;}

		protected virtual int					BankPCColumnIndex		{get{return 21;}}
		protected abstract string				BankPCColumnName		{get;}

		protected virtual int					SWIFTColumnIndex		{get{return 22;}}
		protected abstract string				SWIFTColumnName			{get;}

		protected virtual bool					WithHeader				{get{return false;}}

		#endregion

		#region Protected Methods
		protected override DataTable LoadBankTable(string path)
		{
			OleDbConnectionStringBuilder	ocbuilder = new OleDbConnectionStringBuilder();
			ocbuilder.DataSource = path;
			ocbuilder.Provider = "Microsoft.Jet.OLEDB.4.0";

			string connStr = string.Format("Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};"+
				"Extended Properties=\"Excel 8.0;HDR=" + (WithHeader ? "Yes" : "No") + ";MaxScanRows="+ (WithHeader ? "0" : "1") +";IMEX=1\"",	path);

			OleDbConnection conn	= new OleDbConnection(connStr);
			conn.Open();
			OleDbDataAdapter adapter	= new OleDbDataAdapter("SELECT "+ GetColumnsSelectString() +" FROM [" + this.BankSheetName + "$]", conn);
			DataTable dt = new DataTable();

			adapter.Fill(dt);
			conn.Close();
			conn.Dispose();

			return dt;
		}

		#endregion

		#region Protected Abstract

		protected override TzBankRecord GetBankRecord(int index, DataRow dr)
		{
			if(!WithHeader && index == 0)
				return null;

			if(WithHeader)
			{
				return new TzBankRecord(
						dr[this.CodeColumnName].ToString(),
						dr[this.CodeNewColumnName].ToString(),
						dr[this.BranchIDColumnName].ToString(),
						dr[this.NameColumnName].ToString(),
						dr[this.AddressColumnName].ToString(),
						dr[this.PostAddressColumnName].ToString(),
						dr[this.CityColumnName].ToString(),
						dr[this.BankPCColumnName].ToString(),
						dr[this.SWIFTColumnName].ToString(),
						dr[this.ZipCodeColumnName].ToString(),
						dr[this.CountryCodeColumnName].ToString());
			}
			return new TzBankRecord(
						dr[this.CodeColumnIndex].ToString(),
						dr[this.CodeNewColumnIndex].ToString(),
						dr[this.BranchIDColumnIndex].ToString(),
						dr[this.NameColumnIndex].ToString(),
						dr[this.AddressColumnIndex].ToString(),
						dr[this.PostAddressColumnIndex].ToString(),
						dr[this.CityColumnIndex].ToString(),
						dr[this.BankPCColumnIndex].ToString(),
						dr[this.SWIFTColumnIndex].ToString(),
						dr[this.ZipCodeColumnIndex].ToString(),
						dr[this.CountryCodeColumnIndex].ToString());
		}

		#endregion

		private string GetColumnsSelectString()
		{
			return "*";
		}
		#endregion
	}

	public class TzEnExcelBankSyncTable : TzExcelBankSyncTable
	{
		#region Abstract Method Implements

		// 英語版のシート名
		protected override string				BankSheetName			{get{return "BC Bank Master Data";}}

		// Bankコード
		protected override string				CodeColumnName			{get{return "BC No";}}

		// 新Bankコード
		protected override string				CodeNewColumnName		{get{return "New BC No";}}

		// 支店ID
		protected override string				BranchIDColumnName		{get{return "Branch ID";}}

		// 名称
		protected override string				NameColumnName			{get{return "Bank/Institution";}}

		// 住所
		protected override string				AddressColumnName		{get{return "Address";}}

		// 料金受取人払い郵便物或いは私書箱
		protected override string				PostAddressColumnName	{get{return "Postal Address";}}

		// 郵便番号
		protected override string				ZipCodeColumnName		{get{return "Zip Code";	}}

		// 郵便局所在地
		protected override string				CityColumnName			{get{return "Place";		}}

		// 国番号
		protected override string				CountryCodeColumnName	{get{return "Country Code";	}}

		// 支払用郵便振替口座
		protected override string				BankPCColumnName		{get{return "Sight deposit account";	}}

		// SWIFT コード
		protected override string				SWIFTColumnName			{get{return "SWIFT";		}}
		#endregion

	}

	public class TzFrExcelBankSyncTable : TzExcelBankSyncTable
	{
		#region Abstract Method Implements

		// フランス語版のシート名
		protected override string				BankSheetName			{get{return "Fichier des banques CB";}}

		// Bankコード
		protected override string				CodeColumnName			{get{return "No CB";}}

		// 新Bankコード
		protected override string				CodeNewColumnName		{get{return "Nouv# No CB";}}

		// 支店ID
		protected override string				BranchIDColumnName		{get{return "Succ#ID";}}

		// 名称
		protected override string				NameColumnName			{get{return "Banque/établissement";}}

		// 住所
		protected override string				AddressColumnName		{get{return "Domicile/quartier";}}

		// 料金受取人払い郵便物或いは私書箱
		protected override string				PostAddressColumnName	{get{return "Adresse postale";}}

		// 郵便局所在地
		protected override string				CityColumnName			{get{return "Lieu";}}

		// 支払用郵便振替口座
		protected override string				BankPCColumnName		{get{return "Compte postal";	}}

		// SWIFT コード
		protected override string				SWIFTColumnName			{get{return "SWIFT";}}

		// 郵便番号
		protected override string				ZipCodeColumnName		{get{return "NPA";	}}

		// 国番号
		protected override string				CountryCodeColumnName	{get{return "Code de pays";	}}

		#endregion

	}

	public class TzDeExcelBankSyncTable : TzExcelBankSyncTable
	{
		#region Abstract Method Implements

		// ドイツ語版のシート名
		protected override string				BankSheetName			{get{return "BC-Bankenstamm";}}

		// Bankコード
		protected override string				CodeColumnName			{get{return "BCNr";}}

		// 新Bankコード
		protected override string				CodeNewColumnName		{get{return "BCNr neu";}}

		// 支店ID
		protected override string				BranchIDColumnName		{get{return "Filial-ID";}}

		// 名称
		protected override string				NameColumnName			{get{return "Bank/Institut";}}

		// 住所
		protected override string				AddressColumnName		{get{return "Domizil";}}

		// 料金受取人払い郵便物或いは私書箱
		protected override string				PostAddressColumnName	{get{return "Postadresse";}}

		// 郵便局所在地
		protected override string				CityColumnName			{get{return "Ort";}}

		// 支払用郵便振替口座
		protected override string				BankPCColumnName		{get{return "Postkonto";	}}

		// SWIFT コード
		protected override string				SWIFTColumnName			{get{return "SWIFT";}}

		// 郵便番号
		protected override string				ZipCodeColumnName		{get{return "PLZ";	}}

		// 国番号
		protected override string				CountryCodeColumnName	{get{return "Landcode";	}}

		#endregion
	}
}
