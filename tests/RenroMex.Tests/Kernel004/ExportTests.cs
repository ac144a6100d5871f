/*
 * Tests the separated-values exporter: picking columns from item lists or settings text, column
 * order, the header and special-info lines, and value escaping. An ExporterBehavior describes the
 * format and columns, and SeparatedValuesExporter<Row> uses it to write rows to a TextWriter or a
 * string. The nested Row and Place types supply plain and nested properties.
 */
using System.IO;
using System.Text;
using RenroMex.Kernel.Persistence;
using Xunit;

namespace RenroMex.Tests.Kernel004
{
    public class ExportTests
    {
        public class Place
        {
            public string City { get; set; }
        }

        public class Row
        {
            public string Name { get; set; }
            public int Age { get; set; }
            public Place Place { get; set; }
        }

        /// <summary>
        /// The first name holds a comma and quotes, which forces escaping. The second row has no
        /// Place, so its nested city is empty.
        /// </summary>
        static readonly Row[] Rows =
        {
            new Row { Name = "Lee, \"Ann\"", Age = 30, Place = new Place { City = "Oslo" } },
            new Row { Name = "Bo", Age = 4 }
        };

        [Fact]
        public void ExporterWritesSelectedColumnsInOrderWithEscaping()
        {
            // Columns are written by Order, so the city comes first, and DisplayName replaces the
            // header text. The column for the missing property produces no output.
            var behavior = new ExporterBehavior(ExporterBehavior.ExporterType.Csv, new[]
            {
                new ExporterBehavior.Item { Name = "Name", DisplayName = "Who", Order = 1 },
                new ExporterBehavior.Item { Name = "Place.City", Order = 0 },
                new ExporterBehavior.Item { Name = "Missing", Order = 2 }
            }) { IsHeadersExported = true };

            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                new SeparatedValuesExporter<Row>(behavior).Run(Rows, writer);

            // Unlike the tests that set IsSpecialInfoNeeded to false, this output starts with a
            // sep= line. Quotes inside a value are doubled and the whole value is wrapped in
            // quotes.
            Assert.Equal("sep=,\r\nCity,Who\r\nOslo,\"Lee, \"\"Ann\"\"\"\r\n,Bo\r\n".Replace("\r\n", System.Environment.NewLine),
                Encoding.UTF8.GetString(stream.ToArray()));
        }

        [Fact]
        public void SettingsTextSelectsActiveColumnsAndSkipsPathParts()
        {
            // Entries are split on ';' and hold a tab-separated name, an active flag, a third
            // field and a path whose first part is skipped. Who is inactive, Bad has too few
            // fields, and "yes" counts as active, so only Years and Town are exported.
            var behavior = new ExporterBehavior(ExporterBehavior.ExporterType.Tsv,
                "Years\tTrue\tx\tRow.Age;Who\tFalse\tx\tRow.Name;Bad\tTrue\tRow.Name;Town\tyes\tx\tRow.Place.City", 1)
            { IsSpecialInfoNeeded = false, IsHeadersExported = true };

            Assert.Equal("Years\tTown|30\tOslo|4\t|", new SeparatedValuesExporter<Row>(behavior).ToString(Rows).Replace(System.Environment.NewLine, "|"));
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("A\tfalse\tx\tRow.Age", true)]
        [InlineData("A\ttrue\tx\tAge", true)]
        [InlineData("A\ttrue\tx\tRow.Age", false)]
        public void SettingsWithoutUsableColumnExportEverything(string settings, bool allExported)
        {
            // When no entry is active with a usable path, IsAllExported is true. An empty text, an
            // inactive entry and a one-part path all fall back to exporting everything.
            Assert.Equal(allExported, new ExporterBehavior(ExporterBehavior.ExporterType.Csv, settings, 1).IsAllExported);
        }

        [Fact]
        public void AllColumnsAreSortedByName()
        {
            // Without a column list every property is exported, sorted by name, and the null Place
            // gives an empty cell.
            var behavior = new ExporterBehavior(ExporterBehavior.ExporterType.Tsv) { IsSpecialInfoNeeded = false, IsHeadersExported = true };

            var text = new SeparatedValuesExporter<Row>(behavior).ToString(new[] { Rows[1] });

            Assert.Equal("Age\tName\tPlace|4\tBo\t|", text.Replace(System.Environment.NewLine, "|"));
        }

        [Fact]
        public void NoColumnsGiveNoOutput()
        {
            var behavior = new ExporterBehavior(ExporterBehavior.ExporterType.Csv, new ExporterBehavior.Item[0]);
            // An empty column list gives an empty string, with no header or sep line.
            Assert.Equal("", new SeparatedValuesExporter<Row>(behavior).ToString(Rows));
        }

        [Theory]
        [InlineData("plain", "plain")]
        [InlineData("a\tb", "\"a\tb\"")]
        [InlineData("a\nb\rc\r\nd", "\"a\r\nb\r\nc\r\nd\"")]
        public void EscapeQuotesSeparatorsAndLineBreaks(string value, string escaped)
        {
            // Values that hold the separator or line breaks are quoted, and each bare \n or \r
            // becomes \r\n.
            Assert.Equal(escaped, new ExporterBehavior(ExporterBehavior.ExporterType.Tsv).Escape(value));
        }
    }
}
