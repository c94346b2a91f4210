/*
 * Declares the dispatch-only COM interface for a transaction header, with document fields, a
 * Postings value and Reset.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("6854EC4C-0B06-4559-84CD-DF1B9EE53C33"),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface ITransaction
  {
    [DispId(0)]   Guid ID { get;set;}
    [DispId(1)]   int FiscalYearFID { get;set;}
    [DispId(2)]   int UserFID { get;set;}
    [DispId(3)]   int TransactionTypeFID { get;set;}
    [DispId(4)]   string DocType { get;set;}
    [DispId(5)]   int DocNum { get;set;}
    [DispId(6)]   DateTime DocDate { get;set;}
    /// <summary>
    /// ModifyDate, IsConfirmed and Postings have getters only, so COM clients can read them but
    /// cannot assign them.
    /// </summary>
    [DispId(7)]   DateTime ModifyDate { get;}
    [DispId(8)]   bool IsConfirmed { get;}
    [DispId(9)]   IData Postings { get;}
    [DispId(10)]  int NumRangeFID { get;set;}
    
    [DispId(100)]  void Reset();
  }
}
