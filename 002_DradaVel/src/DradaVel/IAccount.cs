/*
 * Declares the COM dispatch contract for a ledger account. It has settable integer FIDs, code,
 * name, flags and starting balances, along with get-only balances and the codes and rates of
 * related records. Two methods take an IManager and fill balances, the second also for a given
 * date.
 */
using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region IAccount

	[Guid("422B1A43-2C56-4225-BE02-3D9A79A365AC"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IAccount
	{
		[DispId(0)]
		int ID
		{
			get;
			set;
		}

		[DispId(1)]
		int AccTypeFID { get; set; }
		[DispId(2)]
		int CurrencyFID { get; set; }
		[DispId(3)]
		int VatFID { get; set; }
		[DispId(4)]
		int CostCenterFID { get; set; }


		[DispId(5)]
		string Code { get; set; }
		[DispId(6)]
		string Name { get; set; }


		[DispId(7)]
		bool IsMoneyAcc { get; set; }
		[DispId(8)]
		bool NoAccDetails { get; set; }
		[DispId(9)]
		bool IsCcRequired { get; set; }
		[DispId(10)]
		bool NoZeroPrint { get; set; }
		[DispId(11)]
		bool NoDirectPosting { get; set; }
		[DispId(12)]
		bool IsInactiv { get; set; }



		[DispId(13)]
		decimal StartingBalance { get; set; }
		[DispId(14)]
		decimal StartingBalanceFC { get; set; }
		/// <summary>
		/// Balance and BalanceFC have no setter, unlike the starting balances at DispIds 13 and 14.
		/// </summary>
		[DispId(15)]
		decimal Balance { get; }
		[DispId(16)]
		decimal BalanceFC { get; }


		[DispId(17)]
		string AccountTypeName { get; }
		[DispId(18)]
		decimal CurrencyRate { get; }
		[DispId(19)]
		decimal CurrencyUnit { get; }
		[DispId(20)]
		string CurrencyCode { get; }
		[DispId(21)]
		string VATCode { get; }
		[DispId(22)]
		string CostCenterCode { get; }

		[DispId(100)]
		void Reset();


		/// <summary>
		/// The manager is marshalled as an interface pointer; the integer result's meaning is set by the
		/// implementation.
		/// </summary>
		[DispId(101)]
		int FillBalances( [In, MarshalAs(UnmanagedType.Interface) ] IManager manager );

		/// <summary>
		/// The manager is marshalled the same way as in DispId 101, and the DateTime is passed in
		/// by value.
		/// </summary>
		[DispId(102)]
		int FillBalancesByDate([In, MarshalAs(UnmanagedType.Interface) ] IManager manager, [In]DateTime date);
	}

	#endregion
}
