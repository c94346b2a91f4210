/*
 * Declares the dispatch-only COM interface for a VAT entry, with code, description, rate and
 * quote, inclusive and input-tax flags, and Reset.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;
  using System.ComponentModel;

  using IxtaVik;
  using DradaVel;

  [Guid("5A0132DE-A8D0-44f9-955A-7041721B153F"),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IVAT
  {
    [DispId(0)]  int ID { get;set;}
    [DispId(1)]  int AccountFID { get;set;}
    [DispId(2)]  string Code { get;set;}
    [DispId(3)]  string Description { get;set;}
    [DispId(4)]  bool IsInclusive { get;set;}
    [DispId(5)]  bool IsInputTax { get;set;}
    [DispId(6)]  decimal Quote { get;set;}
    [DispId(7)]  decimal Rate { get;set;}
    [DispId(8)]  int VatPeriodFID { get;set;}
    /// <summary>
    /// AccountCode has only a getter, so clients can read it but cannot set it through this
    /// interface.
    /// </summary>
    [DispId(9)]  string AccountCode { get;}
    
    [DispId(100)]  void Reset();
  }
}
