/*
 * Single-character marker constants used as delimiters in search values.
 */
namespace RenroMex.Kernel.Search
{
	/// <summary>
	/// Because these are const, their values are compiled into calling assemblies, so those
	/// assemblies must be rebuilt after any change here.
	/// </summary>
	public static class SearchDelimiter
	{
		public const string CriteriaItemValue = "♣";
        public const string TimePrecision = "♠";
        public const string RangeValue = "|";
		public const string NullValue = "░";
		public const string VisualModifier = "♫";
	}
}
