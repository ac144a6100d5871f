/*
 * Holds the package ids that could not be matched, keeping the list passed in as NotFoundIds for
 * callers to inspect.
 */
using System;
using System.Collections.Generic;

namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class PackagesNotFoundException : Exception
    {
        public System.Collections.Generic.IList<PackageId> NotFoundIds { get; private set; }
        public PackagesNotFoundException(System.Collections.Generic.IList<PackageId> notFoundIds )
        {
            NotFoundIds = notFoundIds;
        }
    }
}
