namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("5055186B-F40C-4780-9874-DA55783AF970")]
  public enum PaymentType
  {
    /// <summary>
    /// All and None are query values below 1, not real payment types.
    /// </summary>
    All = -1, // All PaymentTypes in DB
    None = 0, // empty

    /// <summary>
    /// The trailing comments give the external code of each member, which differs from the enum
    /// value from LSV on.
    /// </summary>
    ESR = 1,  // 01-ESR
    RoterESBank = 2, // 02-Roter ES Bank b.v.
    RoterESPost = 3, // 03-Roter ES Post b.v.
    RoterESTreuhand = 4, // 04-Roter ES Treuhand b.v.
    LSV = 5, // 10-LSV
    Manual = 6, // 11-Manuell
    Postmandant = 7, // 12-Postmandat-Vertrag
    Fremdwauhrung = 8, // 13-Fremdwauhrung
    IBAN = 9, // 14-IBAN
  }
}
