using System;
using System.Collections.Generic;
using RenroMex.Kernel.Differences;
using RenroMex.PackageManagement.Packages;
using Zalsania.Kernel.Versioning;
using System.IO;
using Zalsania.Kernel.Specification;
using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.PackageManagement.Services
{
    /// <summary>
    /// Describes service responsible for packages management.
    /// </summary>
    public interface IPackageManager : IDisposable
    {

        /// <summary>
        /// Addes new package file into repository.
        /// </summary>
        /// <param name="inputFile">Path to package file.</param>
        /// <param name="replaceExisting">Indicates whether exisitng name with same version should be replaced. If false and existing package is found, <see cref="PackageVersionConflictException"/> is thrown.</param>
        void AddPackageFile( string inputFile, Boolean replaceExisting );


        /// <summary>
        /// Addes new package file into repository.
        /// </summary>
        /// <param name="stream">Package data stream.</param>
        /// <param name="replaceExisting">Indicates whether exisitng name with same version should be replaced. If false and existing package is found, <see cref="PackageVersionConflictException"/> is thrown.</param>
        void AddPackageFile( Stream stream, Boolean replaceExisting );


        /// <summary>
        /// Updates local packages (replaces local packages, which has higher version than existing ones).
        /// </summary>
        /// <param name="removeOutdatedPackages">True to remove outdated packages, false not to.</param>
        /// <returns>List of packages that was added.</returns>
        Difference<Package> Update( Boolean removeOutdatedPackages = false );


        /// <summary>
        /// Finds all packages that satisfy the specified filter.
        /// </summary>
        /// <param name="filter">The filter to be used.</param>
        /// <returns>Found packages.</returns>
        IList<Package> Find( Func<Package, Boolean> filter );

        /// <summary>
        /// Finds all packages that satisfy the specified filter.
        /// </summary>
        /// <param name="filter">The filter to be used.</param>
        /// <returns>Found packages.</returns>
        IList<Package> Find( ISpecification<Package> filter );


        /// <summary>
        /// Finds all packages that satisfy specified filter.
        /// </summary>
        /// <param name="filter">The filter to be used.</param>
        /// <returns>Found packages.</returns>
        IList<Package> Find( ISpecification<PackageId> filter );


        /// <summary>
        /// Finds all packages that satisfy specified filters.
        /// </summary>
        /// <param name="packageNameFilter">The filter for package name.</param>
        /// <param name="versionFilter">The filter for package version.</param>
        /// <returns>Found packages.</returns>
        IList<Package> Find( Func<String, Boolean> packageNameFilter, Func<Version, Boolean> versionFilter );


        /// <summary>
        /// Finds package id for specified name and version.
        /// </summary>
        /// <param name="packageName">The name to search for.</param>
        /// <param name="requiredVersion">Required version (or null to get latest one).</param>
        /// <returns>Found package id, or null if not found.</returns>
        PackageId FindClosestPackageId( String packageName, Version requiredVersion );


        /// <summary>
        /// Returns the packages matching the given ids; each entry of the list identifies one name
        /// and version pair to look up.
        /// </summary>
        IList<Package> FindByIds( IList<PackageId> packageIds );

        /// <summary>
        /// Installs the packages with the given ids into the destination path. Output and errors
        /// raised while installing are reported through OutputDataReceived and ErrorDataReceived.
        /// </summary>
        void Install( IList<PackageId> packageIds, String destinationPath );

        /// <summary>
        /// Downloads the packages with the given ids into the repository. The replaceExisting flag
        /// follows the same rule as in AddPackageFile.
        /// </summary>
        void Download( IList<PackageId> packageIds, Boolean replaceExisting );



        /// <summary>
        /// Raised for each line of normal output produced while packages are processed.
        /// </summary>
        event EventHandler<DataReceivedEventArgs> OutputDataReceived;

        /// <summary>
        /// Raised for each line of error output produced while packages are processed.
        /// </summary>
        event EventHandler<DataReceivedEventArgs> ErrorDataReceived;


        /// <summary>
        /// Raised repeatedly while a package download is in progress, so callers can show progress
        /// before PackageDownloaded is raised.
        /// </summary>
        event EventHandler<PackageDownloadProgressChangedEventArgs> PackageDownloadProgressChanged;

        /// <summary>
        /// Raised once a package has finished downloading.
        /// </summary>
        event EventHandler<PackageDownloadedEventArgs> PackageDownloaded;


        /// <summary>
        /// Gets the path of the local package repository.
        /// </summary>
        String RepositoryPath { get; }

        /// <summary>
        /// Gets whether the repository holds no packages.
        /// </summary>
        Boolean IsEmpty { get; }

    }

}
