using System;
#if	FRAMEWORK2
#endif

namespace IxtaVik
{
	public class TzBankRecord
	{
		public readonly string				Code;			// Bankコード
		public readonly string				CodeNew;		// 新Bankコード
		public readonly string				BranchID;		// 支店ID
		public readonly string				Name;			// 名称
		public readonly string				Address;		// 住所
		public readonly string				PostAddress;	// 料金受取人払い郵便物或いは私書箱
		public readonly string				City;			// 郵便局所在地
		public readonly string				BankPC;			// 支払用郵便振替口座
		public readonly string				SWIFT;			// SWIFT コード
		public readonly string				ZipCode;		// 郵便番号
		public readonly string				CountryCode;	// 国番号

		public TzBankRecord(string code, string codeNew, string branchID,
			string name, string address, string postAddress, string city,
			string bankPC, string swift, string zipCode, string countryCode)
		{
			Code		= code.Trim();			// Bankコード
			CodeNew		= codeNew.Trim();		// 新Bankコード
			BranchID	= branchID.Trim();		// 支店ID
			Name		= name.Trim();			// 名称
			Address		= address.Trim();		// 住所
			PostAddress	= postAddress.Trim();	// 料金受取人払い郵便物或いは私書箱
			City		= city.Trim();			// 郵便局所在地
			BankPC		= bankPC.Trim();		// 支払用郵便振替口座
			SWIFT		= swift.Trim();			// SWIFT コード
			ZipCode		= zipCode.Trim();		// 郵便番号
			CountryCode	= countryCode.Trim();	// 国番号

			if(CountryCode == string.Empty)
			{
				// 国番号がない場合はスイス
				CountryCode = "CH";
			}
		}
	}
}
