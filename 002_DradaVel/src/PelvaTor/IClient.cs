/*
 * Declares two contracts. In PelvaTor, a plugin interface extends IxtaVik.IPlugin with
 * configuration, init, run, done and event-generation methods. In DradaVel, a COM dispatch
 * contract describes a client record.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DradaVel;

namespace PelvaTor
{
	public interface IClientPlugin  : IxtaVik.IPlugin
	{
		void Configuration(IWin32Window Owner);
		void Init(TzClientManager manager);
		void Run();
		void Done();
		/// <summary>
		/// This is the only plugin method that takes an IxtaVik.TzQuery.
		/// </summary>
		void GenerateEvents(IxtaVik.TzQuery query);
	}
}

namespace DradaVel
{
	#region IClient

	[Guid("FB79C3D0-11F8-4e84-83DD-5499995E02F4"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IClient
	{
		[DispId(0)]	int			ID						{get; set;}
		[DispId(1)]	string		Code					{get; set;}
		[DispId(2)]	string		Name					{get; set;}
		[DispId(3)]	string		Person					{get; set;}
		[DispId(4)]	string		City					{get; set;}
		[DispId(5)]	string		Street					{get; set;}
		[DispId(6)]	string		Remarks					{get; set;}
		[DispId(7)]	string		Telephone				{get; set;}
		[DispId(8)]	string		Zip						{get; set;}
		[DispId(9)]	string		VatNumber				{get; set;}
		[DispId(10)]	DateTime	BackupTS				{get; set;}
		[DispId(11)]	DateTime	LastTimestamp			{get; set;}
		[DispId(12)]	bool		IsDiscountSwissRounded	{get; set;}
		[DispId(13)]	bool		IsKCSwissRounded		{get; set;}
		[DispId(14)]	bool		IsTemplate				{get; set;}
		[DispId(15)]	bool		IsVATSwissRounded		{get; set;}
		[DispId(16)]	bool		VatAgreed				{get; set;}
		[DispId(17)]	bool		VatPaymentBased			{get; set;}
		[DispId(18)]	bool		VatRequired				{get; set;}
		[DispId(19)]	bool		VatSimplefied			{get; set;}
		/// <summary>
		/// These five members have no setters, unlike the text, date and flag fields above.
		/// FiscalYears and VatPeriods are returned as IData collections.
		/// </summary>
		[DispId(20)]	IData		FiscalYears				{get;}
		[DispId(21)]	IData		VatPeriods				{get;}
		[DispId(22)]	int			LanguageFID				{get;}
		[DispId(23)]	int			CountryFID				{get;}
		[DispId(24)]	int			CurrencyFID				{get;}

		[DispId(100)]void Reset();
	}

	#endregion
}
