/*
 * Declares the dispatch-only COM interface for a VAT period, holding just an ID, a start date and
 * Reset.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("23D6823D-93D4-44e7-B431-63780116F274"),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IVATPeriod
  {
    [DispId(0)]  int ID { get;set;}
    [DispId(1)]  DateTime DateFrom { get;set;}

    [DispId(100)]  void Reset();
  }
}
