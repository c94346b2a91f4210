using System;
using System.Runtime.InteropServices;
using IxtaVik;

namespace DradaVel
{
	#region API Interfaces

	#region IParty

	/// <summary>
	/// Party interface; Person, Debtor and Creditor are read-only references whose contents callers edit.
	/// </summary>
	[Guid("64D02F8A-2F93-5F76-A2D2-77556C5EDF77"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IParty
	{
		[DispId(0)]	int	ID	{get; set;}
		/// <summary>
		/// CountryFID and LanguageFID are the settable ids; CountryCode and LanguageCode below are
		/// their read-only codes.
		/// </summary>
		[DispId(1)]	int	CountryFID	{get; set;}
		[DispId(2)]	int	LanguageFID	{get; set;}
		[DispId(3)]	string	ShortName	{get; set;}
		[DispId(4)]	string	Name	{get; set;}
		[DispId(5)]	string	Line1	{get; set;}
		[DispId(6)]	string	Line2	{get; set;}
		[DispId(7)]	string	City	{get; set;}
		[DispId(8)]	string	Address1	{get; set;}
		[DispId(9)]	string	Address2	{get; set;}
		[DispId(10)]	string	AddressBlock	{get; set;}
		[DispId(11)]	string	Email	{get; set;}
		[DispId(12)]	string	Remarks	{get; set;}
		[DispId(13)]	string	Telefax	{get; set;}
		[DispId(14)]	string	Telephone	{get; set;}
		[DispId(15)]	string	Web	{get; set;}
		[DispId(16)]	bool	IsPrivate	{get; set;}
		[DispId(17)]	int	PartyNum	{get; set;}
		[DispId(18)]	string	FreePartyNum	{get; set;}
		/// <summary>
		/// IsHaveDebtor and IsHaveCreditor are get-only, so callers cannot set them through this
		/// interface.
		/// </summary>
		[DispId(19)]	bool	IsHaveDebtor	{get;}
		[DispId(20)]	bool	IsHaveCreditor	{get;}
		[DispId(21)]	IPerson	Person	{get;}
		[DispId(22)]	IDebtor	Debtor	{get;}
		[DispId(23)]	ICreditor	Creditor	{get;}
		[DispId(24)]	string	CountryCode	{get;}
		[DispId(25)]	string	LanguageCode	{get;}
		/// <summary>
		/// Zip has id 26, after the read-only block, so ids 0 to 25 keep their meaning for clients
		/// that bind by id.
		/// </summary>
		[DispId(26)]	string	Zip	{get; set;}

		[DispId(100)]void Reset();
	}
	#endregion

	#endregion
}
