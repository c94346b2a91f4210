/*
 * Declares the dispatch-only COM interface for a posting: Guid identifiers, integer references,
 * decimal amounts and VAT figures, text and flags, plus Reset and CalcAmounts.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("AF2C93BD-6795-4493-A4B6-DFEFDB24DF0F"),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IPosting
  {
    [DispId(0)]  Guid ID { get;set;}
    [DispId(1)]  Guid TransactionFID { get;set;}
    [DispId(2)]  Guid InvoiceFID { get;set;}
    [DispId(3)]  int AccountFID { get;set;}
    [DispId(4)]  int ContraAccountFID { get;set;}
    [DispId(5)]  int VatFID { get;set;}
    [DispId(6)]  int VatAccountFID { get;set;}
    [DispId(7)]  int CostCenterFID { get;set;}
    [DispId(8)]  int PostingTypeFID { get;set;}
    [DispId(9)]  decimal Amount { get;set;}
    [DispId(10)]  decimal FcAmount { get;set;}
    [DispId(11)]  decimal ExchangeRate { get;set;}
    [DispId(12)]  decimal VatAmount { get;set;}
    [DispId(13)]  decimal VatFcAmount { get;set;}
    [DispId(14)]  decimal VatPercent { get;set;}
    [DispId(15)]  decimal VatQuote { get;set;}
    [DispId(16)]  string Text { get;set;}
    [DispId(17)]  string FreeCode { get;set;}
    [DispId(18)]  bool IsDebit { get;set;}
    [DispId(19)]  bool IsInclusive { get;set;}
    [DispId(20)]  bool IsInvisible { get;set;}
    [DispId(21)]  int PostingIndex { get;set;}

    /// <summary>
    /// Methods take DispIds from 100, apart from the property range 0 to 21, so new properties can
    /// be numbered without clashing.
    /// </summary>
    [DispId(100)]  void Reset();
    /// <summary>
    /// Both arguments are marked [In], so COM marshals them into the call only and no change flows
    /// back to the caller.
    /// </summary>
    [DispId(101)]  void CalcAmounts([In] decimal amount, [In] bool isRounding);
  }
}
