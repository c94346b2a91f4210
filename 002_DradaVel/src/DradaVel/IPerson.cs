/*
 * Declares the dispatch-only COM interface for a person record: fourteen read/write properties
 * plus a Reset method, each bound to a fixed DispId.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  /// <summary>
  /// InterfaceIsIDispatch exposes members only through late binding, so clients reach them by the
  /// DispIds below and the Guid identifies the interface.
  /// </summary>
  [Guid("D28CACD3-0702-4227-8E4A-56A504DEED90"),
  InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
  public interface IPerson
  {
    [DispId(0)]    int ID { get; set; } 
    [DispId(1)]    int PartyFID { get; set; }
    [DispId(2)]    int PersonRoleFID { get; set; }
    [DispId(3)]    string FirstName { get; set; }
    [DispId(4)]    string MiddleName { get; set; }
    [DispId(5)]    string LastName { get; set; }
    [DispId(6)]    string Email { get; set; }
    [DispId(7)]    string JobTitle { get; set; }
    [DispId(8)]    string Mobile { get; set; }
    [DispId(9)]    string Salutation { get; set; }
    [DispId(10)]   string Telephone { get; set; }
    [DispId(11)]   string Title { get; set; }
    [DispId(12)]   string TitleSuffix { get; set; }
    [DispId(13)]   bool IsMale { get; set; }

    [DispId(100)]  void Reset();
  }
}
