/*
 * Enumerates transaction types for COM, with None as zero and four kinds numbered 1 to 4.
 */
namespace DradaVel
{
  using System;
  using System.Runtime.InteropServices;

  using IxtaVik;
  using DradaVel;

  [Guid("E01EF247-6655-4d4b-9038-82039E5324D7")]
  public enum TransactionType
  {
    None = 0, // leer

    Simple = 1,
    Compound = 2,
    Invoice = 3,
    Payment = 4,
  }
}
