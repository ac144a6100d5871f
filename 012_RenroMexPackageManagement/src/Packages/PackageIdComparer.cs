/*
 * Treats two Package objects as equal when their ids match, ignoring checksum. Two nulls are
 * equal, and a null hashes to 0.
 */
using System.Collections.Generic;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageIdComparer : EqualityComparer<Package>
    {
        #region Impl EqualityComparer<Package> Members
        public override bool Equals(Package x, Package y)
        {
            if (!ReferenceEquals(x, null)) return !ReferenceEquals(y, null) && x.Id == y.Id;
            return ReferenceEquals(y, null);
        }

        public override int GetHashCode(Package obj)
        {
            if (!ReferenceEquals(obj, null)) return obj.Id.GetHashCode();
            return 0;
        }
        #endregion
    }
}
