/*
 * Exception with no extra data, signalling a remote package source that lacks configuration.
 */
using System;

namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class RemotePackageSourceNotConfiguredException : Exception
    {
    }
}
