/*
 * Holds the options for exporting values as comma- or tab-separated text: the separator, whether
 * every field is exported, and otherwise a sorted list of Items, given directly or parsed from a
 * settings string. Escape turns one raw value into a field that is safe for that separator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using System.Collections;
using RenroMex.Kernel.Common;

namespace RenroMex.Kernel.Persistence
{
	public class ExporterBehavior
	{
		#region Private members and methods

		private const string quoteToken = "\"";
		private const string escapedQuoteToken = "\"\"";
		private const char nToken = '\n';
		private const char rToken = '\r';
        private const string endLineToken = "\r\n";
		private static readonly char[] charactersThatMustBeQuoted = { ',', '"', '\n' };

		/// <summary>
		/// Steps run in order: quotes are doubled, lone line breaks become \r\n, then the value is
		/// wrapped in quotes if it needs it. For example a"b becomes "a""b"; a lone \r becomes \r\n
		/// and so is quoted too.
		/// </summary>
		public string Escape(string s)
		{
			if (s.Contains(quoteToken))
				s = s.Replace(quoteToken, escapedQuoteToken);
			if (s.Contains(nToken) || s.Contains(rToken))
				s = NormalizeNewlines(s);
			// The fixed list includes the comma, so TSV output quotes commas as well as tabs.
			if (s.IndexOfAny(charactersThatMustBeQuoted) > -1 || s.Contains(Separator))
				s = string.Concat(quoteToken, s, quoteToken);

			return s;
		}

		/// <summary>
		/// Rewrites each \n or \r that is not already part of a \r\n pair as \r\n. Trace for
		/// "x\ny\rz\r\n": the \n and the lone \r each become \r\n and the final pair is copied,
		/// giving "x\r\ny\r\nz\r\n".
		/// </summary>
		private static string NormalizeNewlines(string str)
		{
			var builder = new StringBuilder();
			for (int i = 0; i < str.Length; i++)
			{
				char c = str[i];
				switch (c)
				{
					case nToken:
						if (i == 0)
							builder.Append(endLineToken);
						else
						{
							char prevChar = str[i - 1];
							if (prevChar == rToken)
								builder.Append(c);
							else
								builder.Append(endLineToken);
						}
						break;
					case rToken:
						if (i == str.Length - 1)
							builder.Append(endLineToken);
						else
						{
							char nextChar = str[i + 1];
							if (nextChar == nToken)
								builder.Append(c);
							else
								builder.Append(endLineToken);
						}
						break;
					default:
						builder.Append(c);
						break;
				}
			}
			return builder.ToString();
		}

		#endregion

		#region Properties

		public ExporterType Type { get; private set; }

		public string Separator { get; private set; }

		public bool IsAllExported { get; private set; }

	    public bool IsHeadersExported { get; set; }

        public bool IsSpecialInfoNeeded { get; set; }

		public class Item : IComparable<Item>
		{
			public string Name { get; set; }

			public string DisplayName { get; set; }

			public int Order { get; set; }

			/// <summary>
			/// Sorts by Order, then by Name in invariant culture when the orders are equal.
			/// </summary>
			public int CompareTo(Item other)
			{
				if (Order == other.Order)
				{
					return String.Compare(Name, other.Name, StringComparison.InvariantCulture);
				}
				return Order - other.Order;
			}
		}

		public ReadOnlyCollection<Item> Items { get; private set; }

		#endregion

		public enum ExporterType
		{
			Tsv,
			Csv
		}

		private static ExporterBehavior defaultExporter;
		public static ExporterBehavior Default
		{
			// Created on first access as CSV exporting everything, then reused.
			get { return defaultExporter ?? (defaultExporter = new ExporterBehavior(ExporterType.Csv)); }
		}

		public ExporterBehavior(ExporterType type)
		{
			Type = type;
			Separator = Type == ExporterType.Tsv ? "\t" : ",";
			IsAllExported = true;
		    IsSpecialInfoNeeded = true;
            // Base state for the other constructors, which chain here.
            Items = new ReadOnlyCollection<Item>(new List<Item>());
		}

		public ExporterBehavior(ExporterType type, IEnumerable<Item> items) : this(type)
		{
			// An explicit list disables export-all even when it is empty; the list is copied and
			// sorted by Order, then Name.
			IsAllExported = false;
			var list = new List<Item>(items);
			list.Sort();
			Items = new ReadOnlyCollection<Item>(list);
		}

		public ExporterBehavior(ExporterType type, string settings, int pathComponentsToSkip = 0) : this(type)
		{
			IsAllExported = false;
			if (!String.IsNullOrWhiteSpace(settings))
			{
				// Entries are split on ";" with empty ones dropped; each entry's index becomes its
				// Order, so rejected entries leave gaps. For "Name\tTrue\tx\tA;Age\tFalse\tx\tB"
				// only the first yields an item, with Order 0.
				var lines = settings.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
				var actual = new List<Item>(lines.Select((it, ind) => Parse(it, pathComponentsToSkip, ind)).Where(it => it != null));
				var items = new List<Item>(actual);
				items.Sort();
				Items = new ReadOnlyCollection<Item>(items);
                // If no entry survives, everything is exported again.
                IsAllExported = !Items.Any();
			}
			else
			{
				var actual = new List<Item>();
				var items = new List<Item>(actual);
				items.Sort();
				Items = new ReadOnlyCollection<Item>(items);
                IsAllExported = !Items.Any();
			}
		}

        /// <summary>
        /// Same as the previous constructor, except each path goes through transformPath instead of
        /// having components skipped.
        /// </summary>
        public ExporterBehavior(ExporterType type, string settings, Func<String, String> transformPath) : this(type)
        {
            IsAllExported = false;
            if (!String.IsNullOrWhiteSpace(settings))
            {
                var lines = settings.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                var actual = new List<Item>(lines.Select((it, ind) => Parse(it, ind, transformPath)).Where(it => it != null));
                var items = new List<Item>(actual);
                items.Sort();
                Items = new ReadOnlyCollection<Item>(items);
                IsAllExported = !Items.Any();
            }
            else
            {
                var actual = new List<Item>();
                var items = new List<Item>(actual);
                items.Sort();
                Items = new ReadOnlyCollection<Item>(items);
                IsAllExported = !Items.Any();
            }
        }

		/// <summary>
		/// Returns an Item, or null to drop the entry. Empty tab fields are removed before
		/// counting, so an entry needs exactly four non-empty parts: "Name\t\tx\tA" yields three
		/// and is dropped.
		/// </summary>
		private static Item Parse(string item, int pathComponentsToSkip, int index)
		{
			if (string.IsNullOrEmpty(item)) return null;
			var iStrings = item.Split(new[] {"\t"}, StringSplitOptions.RemoveEmptyEntries);
			if (iStrings.Length != 4) return null;
			string name;
			try
			{
				name = TypeHelper.SkipPathComponents(iStrings[3], pathComponentsToSkip);
			}
			catch
			{
				return null;
			}

			var displayName = iStrings[0];

			bool isActive;
			try
			{
				// Convert.ToBoolean accepts "True" or "False" in any case; other text such as "1"
				// throws, and the entry then counts as active.
				isActive = Convert.ToBoolean(iStrings[1]);
			}
			catch
			{
				isActive = true;
			}
			return !isActive ? null : new Item {Name = name, DisplayName = displayName, Order = index};
		}

        /// <summary>
        /// An empty path, an empty transformed name or an exception from either step drops the
        /// entry.
        /// </summary>
        private static Item Parse(string item, int index, Func<String, String> transformPath)
        {
            if (string.IsNullOrEmpty(item)) return null;
            var iStrings = item.Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
            if (iStrings.Length != 4) return null;
            string name;
            try
            {
                var path = TypeHelper.SkipPathComponents(iStrings[3], 0);
                if (String.IsNullOrEmpty(path))
                    return null;
                name = transformPath(path);
                if (String.IsNullOrEmpty(name))
                    return null;
            }
            catch
            {
                return null;
            }

            var displayName = iStrings[0];

            bool isActive;
            try
            {
                isActive = Convert.ToBoolean(iStrings[1]);
            }
            catch
            {
                isActive = true;
            }
            return !isActive ? null : new Item { Name = name, DisplayName = displayName, Order = index };
        }
    }
}
