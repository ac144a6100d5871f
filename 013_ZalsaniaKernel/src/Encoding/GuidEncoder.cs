/*
 * Writes a Guid as 22 characters of URL-safe Base64 over its 16 bytes, and parses either that form
 * or any standard Guid text.
 */
using System;

namespace Zalsania.Kernel.Encoding {
  public static class GuidEncoder {
    public static string ToShortString(this Guid guid) {
      return Base64Encoder.ToBase64String(guid.ToByteArray());
    }

    public static bool TryParse(string encoded, out Guid res) {
      if (string.IsNullOrEmpty(encoded)) {
        res = Guid.Empty;
        return false;
      }
      if (Guid.TryParse(encoded, out res)) {
        return true;
      }
      // Sixteen bytes encode to 24 Base64 characters, and ToShortString trims the last two, which
      // are padding.
      if (encoded.Length != 22) {
        res = Guid.Empty;
        return false;
      }
      try {
        var guid = Base64Encoder.FromBase64String(encoded);
        res = new Guid(guid);
        return true;
      } catch { }
      res = Guid.Empty;
      return false;
    }
  }
}
