/*
 * Declares two COM-tagged enums whose members carry explicit integer values, with None as 0 in
 * each.
 */
using System;
using System.Runtime.InteropServices;

namespace DradaVel
{
	#region API Enums

	[Guid("C7931183-3080-4124-BB8C-04F16119DC2C")]
	public enum AccountType
	{
		None = 0,
		Assets = 1,
		Liabilities = 2,
		Revenue = 3,
		Cost = 4
	}

	[Guid("DD206CAC-CC43-4420-BC53-2F1166851C26")]
	public enum BankAccountType
	{
		None = 0,
		BankAccount = 1,
		PostalAccount = 2,
		GLAccount = 3
	}

	#endregion
}
