/*
 * Checks that query parameters are read, added and replaced in a Uri, and that listed parameters
 * go through a converter. It also covers checksums of a whole stream, AES text encryption,
 * URL-safe Base64 and short Guids, and version comparison.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Xunit;
using Zalsania.Kernel.Checksums;
using Zalsania.Kernel.Encoding;
using Zalsania.Kernel.Encryption;
using Zalsania.Kernel.UriManipulation;
using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.Tests.Kernel013
{
    public class UriAndEncodingTests
    {
        [Fact]
        public void QueryParametersAreAddedReadAndReplaced()
        {
            // The b value holds an encoded plus, ampersand and space, which must stay encoded when
            // the query is rewritten.
            var uri = new Uri("http://host/p?a=1&b=x%2By%26z%20w");

            // "A" replaces the existing a in its place, since names match in any case, and the new
            // value's space is written as %20.
            Assert.Equal("http://host/p?a=2&b=x%2By%26z%20w&c=d%20e",
                uri.AddParametersToUri(new Dictionary<string, string> {{"A", "2"}, {"c", "d e"}}).AbsoluteUri);
            // The relative path gains a leading slash, and the fragment stays after the new
            // parameter.
            Assert.Equal("/p/q?a=1&c=%26#f",
                new Uri("p/q?a=1#f", UriKind.Relative).AddParametersToUri(new Dictionary<string, string> {{"c", "&"}}).OriginalString);

            var query = uri.GetQueryParameters();
            // Lookup ignores case, and the value comes back decoded.
            Assert.Equal("x+y&z w", query["B"]);
            // A name with no equals sign gives an empty value.
            Assert.Equal("", new Uri("?flag", UriKind.Relative).GetQueryParameters()["flag"]);
            Assert.Empty(((Uri) null).GetQueryParameters());

            query.Remove("a");
            // The new query replaces the old one, so old is gone; GetLeftPart drops the fragment.
            Assert.Equal("http://host/p?b=x%2By%26z%20w", new Uri("http://host/p?old=1#top").WithQueryInfo(query).GetLeftPart(UriPartial.Query));
        }

        [Fact]
        public void BuilderWritesQueryEditsBackIntoItsUri()
        {
            var builder = new UriBuilderExt(new Uri("http://host/p?a=1"));
            var changes = 0;
            // Counts Changed events for the final check.
            builder.QueryInfo.Changed += (s, e) => changes++;
            Assert.Equal("http://host/p?a=1", builder.Uri.AbsoluteUri);

            builder.QueryInfo["b"] = "2";
            builder.QueryInfo.Remove("a");
            builder.Path = "/q";
            Assert.Equal("http://host/q?b=2", builder.Uri.AbsoluteUri);

            // Setting the raw Query text replaces QueryInfo's contents as well as the Uri.
            builder.Query = "c=3";
            Assert.Equal("3", builder.QueryInfo["c"]);
            Assert.Equal("http://host/q?c=3", builder.Uri.AbsoluteUri);
            // Three events over the two QueryInfo edits, the path change and the new Query.
            Assert.Equal(3, changes);
        }

        [Fact]
        public void ListedParametersGoThroughTheirConverter()
        {
            // The base query's key "CRYPT" finds the "crypt" converter regardless of case, and "
            // token" is trimmed to token.
            var manipulator = new QueryParameterManipulator(new Dictionary<string, IConverter<string>> {{"crypt", new AesConverter()}})
                .WithParameters(new Dictionary<string, string> {{"CRYPT", "id, token"}});
            var plain = new Dictionary<string, string> {{"id", "42"}, {"name", "x"}};

            // With false the listed values are converted as the Uri is built; with true they are
            // converted back when read.
            var sent = new Uri("http://host/p").AddParametersToUri(new QueryInfo(plain, manipulator, false));
            var received = new QueryInfo(sent.GetQueryParameters(), manipulator, true);

            Assert.NotEqual("42", sent.GetQueryParameters()["id"]);
            Assert.Equal("42", received["id"]);
            Assert.Equal("x", received["name"]);
            // name is not listed, so it passes as it is.
            Assert.Null(manipulator.GetConverter("name"));
        }

        [Fact]
        public void ChecksumsAreLowercaseHexOfTheWholeStream()
        {
            var stream = new MemoryStream(Encoding.ASCII.GetBytes("abc"));
            // The stream is moved past its start, yet the expected digests are of all three bytes.
            stream.Position = 2;

            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", new Md5Calculator().Calculate(stream));
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", new ShaCalculator().Calculate(stream));
            // A file that does not exist gives null.
            Assert.Null(new Md5Calculator().Calculate(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))));
            // Calling on a null calculator gives null rather than throwing.
            Assert.Null(((IChecksumCalculator) null).Calculate("file"));
        }

        [Fact]
        public void AesEncryptionRoundTripsWithARandomIv()
        {
            var encryptor = new AesEncryptor("password", "salt value");
            const string plain = "Grüße, 你好 & more";

            var first = encryptor.Encrypt(plain);
            var second = encryptor.Encrypt(plain);

            // The two encryptions of one text differ, yet both decrypt, through a copy made from
            // this encryptor or a new one with the same password and salt.
            Assert.NotEqual(first, second);
            // The output uses only URL-safe characters.
            Assert.Matches("^[A-Za-z0-9_-]+$", first);
            Assert.Equal(plain, encryptor.Decrypt(first));
            Assert.Equal(plain, new AesEncryptor(encryptor, false).Decrypt(second));
            Assert.Equal(plain, new AesEncryptor("password", "salt value").Decrypt(first));
        }

        [Theory]
        [InlineData(null, null)]
        [InlineData("", "")]
        [InlineData("%%%", "")]
        [InlineData("AAAA", "")]
        public void AesDecryptionOfBadInputGivesEmptyText(string encrypted, string expected)
        {
            // Null stays null; empty, non-Base64 or undecryptable text gives an empty string.
            Assert.Equal(expected, new AesEncryptor("password", "salt value").Decrypt(encrypted));
        }

        [Fact]
        public void Base64AndGuidsUseTheUrlSafeShortForm()
        {
            var bytes = new byte[] {0xfb, 0xff, 0xbf, 0x01};
            // Standard Base64 of these bytes is "+/+/AQ=="; the encoder writes - and _ for + and /
            // and drops the padding.
            Assert.Equal("-_-_AQ", Base64Encoder.ToBase64String(bytes));
            Assert.Equal(bytes, Base64Encoder.FromBase64String("+/+/\r\nAQ"));
            // Both alphabets, line breaks and padding are read, and a space stands for the
            // character written - or +.
            Assert.Equal(bytes, Base64Encoder.FromBase64String(" _ _AQ=="));
            Assert.Throws<ArgumentNullException>(() => Base64Encoder.FromBase64String(null));

            var guid = Guid.NewGuid();
            Guid parsed;
            // 16 bytes take 24 Base64 characters, 22 without the two padding signs.
            Assert.Equal(22, guid.ToShortString().Length);
            Assert.True(GuidEncoder.TryParse(guid.ToShortString(), out parsed) && parsed == guid);
            Assert.True(GuidEncoder.TryParse(guid.ToString("B"), out parsed) && parsed == guid);
            Assert.False(GuidEncoder.TryParse("not-a-guid", out parsed));
            Assert.False(GuidEncoder.TryParse("!!!!!!!!!!!!!!!!!!!!!!", out parsed));
            // A failed parse leaves Guid.Empty in the output.
            Assert.Equal(Guid.Empty, parsed);
        }

        [Theory]
        [InlineData("1.2", "1.10", -1)]
        [InlineData("1.2.0.0", "1,2", 0)]
        [InlineData("2.0", "1.9.9", 1)]
        [InlineData("1.0.rc1", "1.0.1", -1)]
        [InlineData("1.rc2", "1.RC10", -1)]
        [InlineData("1.rc1.a", "1.rc1.b", -1)]
        [InlineData("1.rc1a", "1.rc1b", -1)]
        [InlineData("1.0b", "1.0a", 1)]
        [InlineData("", "0.0.1", -1)]
        public void VersionsCompareByParts(string left, string right, int expected)
        {
            // Each comparison is checked both ways and against ==; a comma also separates parts,
            // trailing zero parts don't count, and "rc2" sorts before "RC10".
            Assert.Equal(expected, Math.Sign(new Version(left).CompareTo(new Version(right))));
            Assert.Equal(-expected, Math.Sign(new Version(right).CompareTo(new Version(left))));
            Assert.Equal(expected == 0, new Version(left) == new Version(right));
        }

        [Fact]
        public void VersionsSplitIntoMajorAndMinorParts()
        {
            var version = new Version("1.2.3");

            // ToString(4) pads to four parts with zeros.
            Assert.Equal("1.2.3.0", version.ToString(4));
            Assert.Equal("1.2", (string) version.Major(2));
            Assert.Equal("3", version.Minor(2).ToString());
            // WithMinor keeps the first two parts and appends the given version.
            Assert.Equal("1.2.7.1", version.WithMinor(new Version("7.1"), 2).ToString());
            // The empty version is a prefix of every version.
            Assert.True(version.IsSubversionOf(new Version("1.2")) && version.IsSubversionOf(new Version()));
            Assert.False(new Version("1.2").IsSubversionOf(version));
            Assert.True(version > (Version) "1.2.2" && version < (Version) "1.3");
        }

        /// <summary>
        /// Encrypts on Convert and decrypts on ConvertBack, for the converter test.
        /// </summary>
        private class AesConverter : IConverter<string>
        {
            private readonly AesEncryptor encryptor = new AesEncryptor("query", "query salt");

            public string Convert(string value)
            {
                return encryptor.Encrypt(value);
            }

            public string ConvertBack(string value)
            {
                return encryptor.Decrypt(value);
            }
        }
    }
}
