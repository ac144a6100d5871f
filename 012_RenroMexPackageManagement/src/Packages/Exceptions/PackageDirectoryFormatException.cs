/*
 * Exception describing how a package source directory failed validation; the flags show how far
 * the checks got, and MissingDirectories names the absent subfolders.
 */
using System;
using System.Collections.Generic;
using RenroMex.PackageManagement.Packages;

namespace RenroMex.PackageManagement.Packages.Exceptions
{
    public class PackageDirectoryFormatException : Exception
    {
        /// <summary>
        /// PackageFile passes only the path when the directory does not exist, and hasInput when
        /// the id read from package_info.xml is empty. It passes both flags plus the list when Data
        /// or Install is absent.
        /// </summary>
        public PackageDirectoryFormatException(string inputPath, bool hasInput = false, bool hasPackageId = false, IList<string> missingDirectories = null)
        {
            InputPath = inputPath;
            HasInput = hasInput;
            HasPackageId = hasPackageId;
            MissingDirectories = missingDirectories;
        }

        #region Properties
        public bool HasPackageId { get; private set; }
        public string InputPath { get; private set; }
        public bool HasInput { get; private set; }
        public IList<string> MissingDirectories { get; private set; }
        #endregion
    }
}
