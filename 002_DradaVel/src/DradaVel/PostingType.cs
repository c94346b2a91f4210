/*
 * Enumerates posting types for COM; None is zero, the value an unset field of this enum holds.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("E874DB5E-1560-481e-8EE3-47F888E8B820")]
  public enum PostingType
  {
    None = 0, // empty

    Compound = 1,
    Invoice = 2,
    Payment = 3,
    WriteOff = 4,
    Discount = 5,
    Fee = 6,
    Difference = 7,
  }
}
