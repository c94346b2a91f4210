/*
 * Validates an IBAN with the mod-97 check. Letters are uppercased and every character outside the
 * 36 digits and letters is dropped. The length must then be 5 to 34. The first four characters
 * move to the end, and each character becomes its index in alphaNumreicCharacters (digits stay, A
 * becomes 10, Z becomes 35). The resulting digit string must leave remainder 1 when divided by 97.
 */
using System;

namespace IxtaVik.IBAN
{
  public class IBANNumber
  {
    public const string alphaNumreicCharacters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    public IBANNumber()
    {
    }

    public static TzCommandError CheckIBAN(string iban)
    {
      string normalized = EliminateWrongSymbols(iban);
      if (normalized.Length > 34 || normalized.Length < 5)
        return TzCommandError.IBAN_INVALID_IBAN_NUMBER;

      // move country code and check digits to the end
      string rearranged = normalized.Remove(0, 4) + normalized.Substring(0, 4);
      string numeric = ReplaceAlphaCharacters(rearranged);

      if (GetLastReminder(numeric, string.Empty) != 1)
        return TzCommandError.IBAN_INVALID_IBAN_NUMBER;

      return TzCommandError.OK;
    }

    private static string EliminateWrongSymbols(string inputString)
    {
      string result = string.Empty;
      foreach (char c in inputString)
      {
        string upper = c.ToString().ToUpper();
        if (alphaNumreicCharacters.IndexOf(upper) != -1)
          result += upper;
      }
      return result;
    }

    private static string ReplaceAlphaCharacters(string inputString)
    {
      string result = string.Empty;
      foreach (char c in inputString)
      {
        result += alphaNumreicCharacters.IndexOf(c).ToString();
      }
      return result;
    }

    /// <summary>
    /// Reduces an arbitrarily long digit string modulo 97 piece by piece. The previous remainder
    /// (at most two digits) plus the next 9 minus its length digits makes a chunk of at most nine
    /// digits, so neither the Int64 nor the final Int32 conversion can overflow. The first call,
    /// with an empty remainder, takes 9 digits.
    /// </summary>
    private static int GetLastReminder(string inputString, string inputRemainder)
    {
      int take = 9 - inputRemainder.Length;
      if (inputString.Length > take)
      {
        string chunk = inputRemainder + inputString.Substring(0, take);
        string remainder = (Convert.ToInt64(chunk) % 97L).ToString();
        return GetLastReminder(inputString.Remove(0, take), remainder);
      }
      return Convert.ToInt32(inputRemainder + inputString) % 97;
    }
  }
}
