/*
 * Converts between bytes and a URL-safe Base64 text form that uses '-' and '_' and drops the '='
 * padding.
 */
#region Using

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;

#endregion

namespace Zalsania.Kernel.Encoding {
  public static class Base64Encoder {
    public static byte[] FromBase64String(string s) {
      if (s == null) {
        throw new ArgumentNullException("s");
      }
      var builder = new StringBuilder(s);
      // Line breaks are dropped, space and '-' are read as '+', and '_' as '/', so both standard
      // and URL-safe text decode.
      builder.Replace("\r\n", "")
        .Replace("\r", "")
        .Replace("\n", "")
        .Replace(' ', '+')
        .Replace('_', '/')
        .Replace('-', '+');
      // Restores padding to a multiple of four: 22 characters get two '=' signs, 24 get none.
      var numberPaddingCharsToAdd = (4 - (builder.Length % 4)) % 4;
      if (numberPaddingCharsToAdd > 0) {
        builder.Append('=', numberPaddingCharsToAdd);
      }
      return Convert.FromBase64String(builder.ToString());
    }

    public static string ToBase64String(byte[] inArray) {
      if (inArray == null) {
        throw new ArgumentNullException("inArray");
      }
      return Convert.ToBase64String(inArray).TrimEnd(new[] { '=' }).Replace('/', '_').Replace('+', '-');
    }
  }
}
