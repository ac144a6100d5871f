/*
 * Parses dotted version strings into comparable, segment-by-segment values and offers slicing,
 * padding and joining of those segments. Each segment is parsed by the nested Part class into an
 * optional letter prefix, a number and a suffix, or kept as plain text when it has no digits. The
 * private constructor trims trailing zero segments but remembers how many fields were supplied, so
 * "1.2.0" prints and hashes as "1.2" while MajorParts can still pad back to three fields.
 * Comparison, equality and the operators all go through CompareTo, which pads the shorter list
 * with zeros.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Versioning {
    public class Version : ICloneable, IComparable, IComparable<Version>, IEquatable<Version> {
        /// <summary>
        /// Parts after trailing-zero trimming; every member reads this list, never the untrimmed
        /// input.
        /// </summary>
        private readonly IList<Part> parts;
        /// <summary>
        /// Field count to pad back to when WithMinor is called without an explicit count; at least
        /// the untrimmed part count.
        /// </summary>
        private readonly int originalFieldsCount;

        public Version() : this(new Part[0], int.MaxValue) { }
        private Version(IEnumerable<Part> parts, int originalFieldsCount = int.MaxValue) {
            var p = parts.AsList();
            int lastMeaningfulPartIndex = p.Count - 1;
            var partsCount = lastMeaningfulPartIndex + 1;
            // Walk back over trailing empty parts, e.g. [1,2,0,0] stops at index 1.
            while (lastMeaningfulPartIndex >= 0 && p[lastMeaningfulPartIndex].IsEmpty)
                lastMeaningfulPartIndex--;
            this.parts = lastMeaningfulPartIndex == partsCount - 1 ? p : p.Take(lastMeaningfulPartIndex + 1).ToList();
            this.originalFieldsCount = originalFieldsCount < int.MaxValue && originalFieldsCount >= partsCount ? originalFieldsCount : partsCount;
            // Built from the trimmed parts, so "1.02.0" gets Value "1.2"; ToString and GetHashCode
            // rely on this normalized form.
            Value = string.Join(".", Parts);
        }

        /// <summary>
        /// A null source gives an empty version; the copy does not carry over the source's field
        /// count.
        /// </summary>
        public Version(Version version) : this(ReferenceEquals(version, null) ? new Part[0] : version.Parts) { }
        public Version(string version) : this(GetParts(version)) { }


        private IList<Part> Parts { get { return parts; } }
        private string Value { get; set;  }

        public object Clone() {
            // Re-parses the normalized text, so the clone's field count is its trimmed part count.
            return new Version(string.Copy(Value));
        }

        public Version ToVersion(int fieldCount) {
            return Major(fieldCount);
        }
        /// <summary>
        /// A count above the part count keeps all parts and records that count, so later padding in
        /// MajorParts uses it.
        /// </summary>
        public Version Major(int majorFieldCount) {
            if (majorFieldCount <= 0)
                return new Version();
            if (majorFieldCount != Parts.Count)
                return new Version(Parts.Take(majorFieldCount), majorFieldCount);
            return this;
        }
        /// <summary>
        /// Drops the first majorFieldCount parts; a count past the end yields an empty version.
        /// </summary>
        public Version Minor(int majorFieldCount) {
            if (majorFieldCount <= 0)
                return this;
            return new Version(Parts.Skip(majorFieldCount));
        }
        /// <summary>
        /// Returns the leading parts, zero-padded to the requested count; int.MaxValue means pad to
        /// the remembered field count instead.
        /// </summary>
        private IEnumerable<Part> MajorParts(int majorFieldCount) {
            if (majorFieldCount <= 0)
                return new Part[0];
            // The int.MaxValue case with nothing trimmed returns the parts as they are.
            if (majorFieldCount == Parts.Count || (majorFieldCount == int.MaxValue && originalFieldsCount == Parts.Count))
                return Parts;
            if (majorFieldCount < Parts.Count)
                return Parts.Take(majorFieldCount);
            // Explicit count beyond the parts: "1.2" with count 4 gives 1.2.0.0.
            if (majorFieldCount < int.MaxValue)
                return Parts.Concat(Enumerable.Repeat(new Part("0"), majorFieldCount - Parts.Count));
            if (originalFieldsCount <= Parts.Count)
                return Parts.Take(originalFieldsCount);
            // Default case: "1.0.0" keeps only [1] but remembers 3 fields, so it pads back to
            // 1.0.0.
            return Parts.Concat(Enumerable.Repeat(new Part("0"), originalFieldsCount - Parts.Count));
        }
        public Version WithMinor(Version minorVersion, int majorFieldCount = int.MaxValue) {
            return new Version(MajorParts(majorFieldCount).Concat(minorVersion != null ? minorVersion.Parts : new Part[0]));
        }

        /// <summary>
        ///     Compares the current instance with another object of the same type and returns an
        ///     integer that indicates whether the current instance precedes, follows, or occurs in the
        ///     same position in the sort order as the other object.
        /// </summary>
        public int CompareTo(object obj) {
            return CompareTo(obj as Version);
        }

        /// <summary>
        ///     Compares the current instance with another object of the same type and returns an
        ///     integer that indicates whether the current instance precedes, follows, or occurs in the
        ///     same position in the sort order as the other object.
        /// </summary>
        public int CompareTo(Version other) {
            //I'll assume that NULL always smaller
            if (ReferenceEquals(other, null))
                return 1;
            if (ReferenceEquals(this, other))
                return 0;
            // Equal normalized text short-circuits the part-by-part loop.
            if (Value == other.Value)
                return 0;
            if (string.IsNullOrEmpty(Value))
                if (!string.IsNullOrEmpty(other.Value))
                    return -1;
                else
                    return 0;
            if (string.IsNullOrEmpty(other.Value))
                return 1;

            // Missing parts on the shorter side are treated as "0", so "1.2" and "1.2.0" compare
            // equal.
            int maxPart = (Parts.Count > other.Parts.Count) ? Parts.Count : other.Parts.Count;

            for (int i = 0; i < maxPart; i++) {
                Part partA = (i < Parts.Count) ? Parts[i] : new Part("0");
                Part partB = (i < other.Parts.Count) ? other.Parts[i] : new Part("0");

                int result = partA.CompareTo(partB);

                if (result != 0)
                    return result;
            }
            return (maxPart < other.Parts.Count) ? -1 : (maxPart > other.Parts.Count) ? 1 : 0;
        }

        /// <summary>
        ///     Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        public bool Equals(Version other) {
            // Equality is comparison-based, so "1.02" equals "1.2"; both have Value "1.2", keeping
            // GetHashCode consistent.
            return CompareTo(other) == 0;
        }

        /// <summary>
        /// Null or blank input gives no parts. Input is lowercased and split on both '.' and ',',
        /// so "1,2" reads as "1.2". An empty segment as in "1..2" becomes a "0" part and survives
        /// unless trailing.
        /// </summary>
        private static IEnumerable<Part> GetParts(string version) {
            if (string.IsNullOrWhiteSpace(version))
                return new Part[0];
            var parts = (version ?? "").Trim().ToLowerInvariant().Split(new[] { ".", "," }, StringSplitOptions.None);
            return parts.Select(it => new Part(it));
        }

        public override bool Equals(object obj) {
            return Equals(obj as Version);
        }
        public override string ToString() {
            return Value;
        }
        public string ToString(int fieldCount) {
            if (fieldCount <= 0)
                return "";
            if (Parts.Count == 0)
                return string.Join(".", Enumerable.Repeat(new Part("0"), fieldCount));
            if (fieldCount <= Parts.Count)
                return string.Join(".", Parts.Take(fieldCount));
            return string.Join(".", Parts.Concat(Enumerable.Repeat(new Part("0"), fieldCount - Parts.Count)));
        }

        #region operators

        public static explicit operator Version(string version) {
            return new Version(version);
        }
        public static implicit operator string(Version version) {
            // Null converts to a null string rather than throwing.
            return ReferenceEquals(version, null) ? null : version.Value;
        }
        public override int GetHashCode() {
            return Value.GetHashCode();
        }

        /// <summary>
        /// Two nulls are equal; a null left side with a non-null right is not.
        /// </summary>
        public static bool operator ==(Version r1, Version r2) {
            return
                (ReferenceEquals(r1, null) && ReferenceEquals(r2, null)) ||
                (!ReferenceEquals(r1, null) && r1.Equals(r2));
        }
        public static bool operator !=(Version r1, Version r2) {
            return !(r1 == r2);
        }
        /// <summary>
        /// The ordering operators call CompareTo on the left operand, so it must not be null; a
        /// null right operand sorts lowest.
        /// </summary>
        public static bool operator <(Version r1, Version r2) {
            return r1.CompareTo(r2) < 0;
        }
        public static bool operator <=(Version r1, Version r2) {
            return r1.CompareTo(r2) <= 0;
        }
        public static bool operator >=(Version r1, Version r2) {
            return r1.CompareTo(r2) >= 0;
        }
        public static bool operator >(Version r1, Version r2) {
            return r1.CompareTo(r2) > 0;
        }

        #endregion

        public static bool IsNullOrEmpty(Version version) {
            return ReferenceEquals(version, null) || string.IsNullOrEmpty(version.Value);
        }

        /// <summary>
        /// True when other is null or empty, or when its parts match this version's leading parts
        /// one by one, e.g. "1.2.3" is a subversion of "1.2" and of "1.2.0".
        /// </summary>
        public bool IsSubversionOf(Version other) {
            return IsNullOrEmpty(other) ||
                (other.Parts.Count <= Parts.Count &&
                 Enumerable.Range(0, other.Parts.Count).All(i => Parts[i].CompareTo(other.Parts[i]) == 0));
        }

        #region part class
        /// <summary>
        /// Splits a segment into the non-digit prefix, the first digit run and the rest, e.g.
        /// "rc10b2" gives "rc", "10" and "b2".
        /// </summary>
        private static readonly Regex versionPartRegex = new Regex(@"^(?<alpha1>[^\d]*)(?<digits>\d+)(?<alpha2>[^\d]?.*)$");

        /// <summary>
        /// One version segment: either prefix/number/suffix, or plain text when the regex finds no
        /// digits.
        /// </summary>
        private class Part : IComparable<Part> {
            public Part(string value) {
                // A blank segment counts as "0", which makes it empty and trimmable when trailing.
                if (string.IsNullOrWhiteSpace(value)) {
                    AlphaStart = "";
                    AlphaEnd = "";
                    NumericMiddle = 0;
                    Value = "0";
                    return;
                }
                var versions = PartMatches(value);
                if (versions.Count == 3) {
                    int i;
                    // Digit runs that do not fit an int fall back to 0.
                    if (!int.TryParse(versions[1], out i)) {
                        i = 0;
                    }
                    NumericMiddle = i;
                    AlphaStart = versions[0];
                    AlphaEnd = versions[2];
                    // Rebuilt from the parsed number, so leading zeros drop: "07" becomes "7" and
                    // "00" becomes "0", which is empty.
                    Value = string.Format("{0}{1}{2}", AlphaStart, NumericMiddle, AlphaEnd);
                }
                else {
                    // Text-only segments such as "beta" are compared only as whole strings.
                    ShouldTreatAsString = true;
                    Value = value.Trim();
                }
            }

            private string AlphaEnd { get; set; }

            private string AlphaStart { get; set; }


            public bool IsEmpty { get { return Value == "0"; } }

            private int NumericMiddle { get; set; }

            private bool ShouldTreatAsString { get; set; }

            private string Value { get; set; }

            public int CompareTo(Part other) {
                if (ReferenceEquals(other, null))
                    return 1;
                // If either side is text-only, both are compared as whole strings ignoring case,
                // e.g. "beta" against "1".
                if (ShouldTreatAsString || other.ShouldTreatAsString)
                    return string.Compare(Value, other.Value, StringComparison.InvariantCultureIgnoreCase);
                int result = 0;
                // A prefixed segment sorts before an unprefixed one, so "rc1" precedes "1"; two
                // prefixes are compared ignoring case before the numbers.
                if (!string.IsNullOrEmpty(AlphaStart))
                    if (!string.IsNullOrEmpty(other.AlphaStart)) {
                        int ar = string.Compare(AlphaStart, other.AlphaStart, StringComparison.InvariantCultureIgnoreCase);
                        if (ar != 0)
                            result = ar;
                    }
                    else
                        return -1;
                else if (!string.IsNullOrEmpty(other.AlphaStart))
                    return 1;
                if (result != 0)
                    return result;
                // Numbers are compared as integers, so "10" follows "9".
                if (NumericMiddle > other.NumericMiddle)
                    return 1;
                if (NumericMiddle < other.NumericMiddle)
                    return -1;
                // Same number: suffixes decide, and an empty suffix sorts first, so "1" precedes
                // "1a".
                return string.Compare(AlphaEnd, other.AlphaEnd, StringComparison.InvariantCultureIgnoreCase);
            }
            public override string ToString() {
                return Value;
            }
            private static IList<string> PartMatches(string versionA) {
                Match match = versionPartRegex.Match(versionA);
                if (match.Success) {
                    var results = new[] { match.Groups["alpha1"], match.Groups["digits"], match.Groups["alpha2"] };
                    // Returns the three groups in order; an empty list signals no match.
                    return results.Select(it => it.Value).ToList();
                }
                return new List<string>();
            }
        }
        #endregion
    }
}
