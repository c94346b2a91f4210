/*
 * Turns a fixed-width bank master text file into rows with the base class's Bank table schema,
 * then maps each row back into a TzBankRecord; FillBankTable calls LoadBankTable once and
 * GetBankRecord for every loaded row.
 */
using System;
using System.Data;
using System.Text;
using System.IO;

namespace IxtaVik
{
	public class TzASCIIBankSyncTable : TzBankSynchronizationTable
	{
		#region Protected Methods
		protected override TzBankRecord GetBankRecord(int index, DataRow dr)
		{
			return new TzBankRecord(
						dr["code"].ToString(),
						dr["codeNew"].ToString(),
						dr["branchID"].ToString(),
						dr["name"].ToString(),
						dr["address"].ToString(),
						dr["postAddress"].ToString(),
						dr["city"].ToString(),
						dr["bankPC"].ToString(),
						dr["swift"].ToString(),
						dr["zipCode"].ToString(),
						dr["countryCode"].ToString()
					);
		}

		protected override DataTable LoadBankTable(string path)
		{
			// データセットでは文字コードの問題を解決できない。
			string[]			content = File.ReadAllLines(path, Encoding.Default);

			// Clone copies only the column schema, so the field names used below and in
			// GetBankRecord match.
			DataTable			newTable = Bank.Clone();

			DataRow				dr;
			foreach(string str in content)
			{
				dr = newTable.NewRow();

				// Every line must reach 298 characters, where the SWIFT field ends; a shorter or
				// blank line makes Substring throw and aborts the whole load.
				dr["code"]				= str.Substring(2, 5).Trim();			// Bankコード
				dr["codeNew"]			= str.Substring(11, 5).Trim();			// 新Bankコード
				// Parsing drops leading zeros, so "0012" becomes "12"; a non-numeric branch field
				// throws.
				dr["branchID"]			= int.Parse(str.Substring(7, 4)).ToString().Trim();			// 支店ID
				dr["name"]				= str.Substring(54, 60).Trim();			// 名称
				dr["address"]			= str.Substring(114, 35).Trim();		// 住所
				dr["postAddress"]		= str.Substring(149, 35).Trim();		// 料金受取人払い郵便物或いは私書箱
				dr["city"]				= str.Substring(194, 35).Trim();		// 郵便局所在地
				dr["bankPC"]			= str.Substring(272, 12).Trim();		// 支払用郵便振替口座
				dr["swift"]				= str.Substring(284, 14).Trim();		// SWIFT コード
				dr["zipCode"]			= str.Substring(184, 10).Trim();		// 郵便番号
				dr["countryCode"]		= str.Substring(270, 2).Trim();		// 国番号

				newTable.Rows.Add(dr);
			}
			return newTable;
		}
		#endregion

	}

}
