using System;

namespace Zalsania.Kernel.Extensions {
	public static class StringExtensions {
		/// <summary>
		/// True only for "true" in any case; null and anything else is false.
		/// </summary>
		public static bool IsTrue(this string value) {
			return string.Equals(value, bool.TrueString, StringComparison.OrdinalIgnoreCase);
		}

		public static string FormatWith(this string format, params object[] args) {
			return string.Format(format, args);
		}
	}
}
