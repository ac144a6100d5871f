/*
 * Identifies a package by a normalized name and a version, with value equality so ids can be
 * compared, hashed and used as keys. Names are lowercased, and each run of characters other than
 * a-z, 0-9 and dot becomes one hyphen, with hyphens trimmed from both ends. A null name or version
 * becomes an empty one. An id whose name or version is empty counts as empty, which is how the
 * rest of the package code signals a failed parse.
 */
using System;
using System.Text.RegularExpressions;
using Zalsania.Kernel.Versioning;
using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageId : ICloneable, IEquatable<PackageId>
    {
        //--------------------------------------
        // local
        //--------------------------------------
        private Version version = new Version();
        private string name = "";

        //--------------------------------------
        // ctors
        //--------------------------------------
        public PackageId()
        {
            
        }

        public PackageId(string name, string version)
            : this(name, new Version(version))
        {
        }

        public PackageId(string name, Version version)
        {
            Name = name;
            // A new Version is built from the given one instead of storing the caller's object.
            Version = new Version(version);
        }

        //--------------------------------------
        // props
        //--------------------------------------
        public string Name
        {
            get { return name; }
            private set
            {
                name = SimplifyName(value);
            }
        }

        /// <summary>
        /// Example: "My Package_v2!" lowercases to "my package_v2!". The space, underscore and
        /// exclamation mark each become a hyphen, giving "my-package-v2-", which is trimmed to
        /// "my-package-v2".
        /// </summary>
        private static string SimplifyName(string originalName)
        {
            return new Regex("[^a-z0-9.]+").Replace((originalName ?? "").ToLowerInvariant(), "-").Trim(new char[] {'-'});
        }

        public Version Version
        {
            get { return version; }
            // Unlike Name, Version is publicly settable, and setting it changes Equals and
            // GetHashCode, so do not change it while the id sits in a hashed collection.
            set
            {
                version = value ?? new Version();
            }
        }

        public string FileName
        {
            get { return string.Format("{0}_{1}.zip", Name, Version); }
        }

        public object Clone()
        {
            return new PackageId(Name, Version);
        }

        public bool Equals(PackageId other)
        {
            if (ReferenceEquals(other, null)) return false;
            return Name == other.Name && Version == other.Version;
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj as PackageId);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked lets the multiplication wrap on overflow instead of throwing in a
                // checked build.
                return (version.GetHashCode()*397) ^ Name.GetHashCode();
            }
        }

        public static bool operator ==(PackageId r1, PackageId r2)
        {
            // Two nulls are equal; a null on only one side is unequal, because Equals rejects a
            // null argument.
            return (ReferenceEquals(r1, null) && ReferenceEquals(r2, null)) || (!ReferenceEquals(r1, null) && r1.Equals(r2));
        }

        public static bool operator !=(PackageId r1, PackageId r2)
        {
            return !(r1 == r2);
        }

        public static bool IsNullOrEmpty(PackageId id)
        {
            // The id is empty if it is null, if its name simplified to nothing (for example
            // "!!!"), or if Version.IsNullOrEmpty holds for its version.
            return ReferenceEquals(id, null) || string.IsNullOrEmpty(id.Name) || Version.IsNullOrEmpty(id.Version);
        }
    }
}
