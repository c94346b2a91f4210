/*
 * Enumerates person roles, numbered from 1, so no member maps to the default value zero.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("68E298E5-196C-4081-8A2E-E79119B8F3CA")]
  public enum PersonRole
  {
    Party = 1, // Partner
    Debtor = 2, // Debitor
    Creditor = 3, // Kreditor
  }
}
