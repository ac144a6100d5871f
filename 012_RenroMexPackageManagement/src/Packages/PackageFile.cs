/*
 * Converts between a package source directory and a package zip, and runs a package's install
 * script. A source directory holds package_info.xml plus Data and Install subfolders. PackToFile
 * and PackToDirectory check that layout and call Save, which writes the description entry and both
 * folders into a new archive. Load goes the other way: it reads the description from an archive
 * and extracts the Data and Install entries into DataPath and InstallInfoPath. Install then runs
 * run.cmd from InstallInfoPath, passes paths and package details through environment variables,
 * and forwards its output lines through two events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Packages.Exceptions;
using Ionic.Crc;
using Ionic.Zip;

namespace RenroMex.PackageManagement.Packages
{
    public class PackageFile
    {
        //--------------------------------------
        // props
        //--------------------------------------
        public string DataPath { get; set; }
        /// <summary>
        /// Save and Install read both paths as they stand. Load fills them only when given an
        /// output path; otherwise it extracts into whatever they already hold.
        /// </summary>
        public string InstallInfoPath { get; set; }
        public Package Package { get; private set; }


        //--------------------------------------
        // ctor
        //--------------------------------------
        public PackageFile()
        {
            
        }

        public PackageFile(Package package, string dataPath, string installInfoPath)
        {
            this.Package = package;
            DataPath = dataPath;
            InstallInfoPath = installInfoPath;
        }

        /// <summary>
        /// Load returns early on an unreadable archive, leaving the paths unset, so check
        /// Package.Id before relying on them.
        /// </summary>
        public PackageFile(string inputFile, string outputPath)
        {
            Load(inputFile, outputPath);
        }

        //--------------------------------------
        // pub methods
        //--------------------------------------
        public void Save(string outputFile)
        {
            // The archive is built from scratch rather than opened from outputFile.
            using (var zip = new ZipFile())
            {
                // The description entry is written without a checksum.
                Package.AddToZipFile(zip);
                // The in-archive folder names Data and Install are the prefixes Load later
                // extracts from.
                zip.AddDirectory(DataPath, "Data");
                zip.AddDirectory(InstallInfoPath, "Install");
                zip.Save(outputFile);
            }
        }

        /// <summary>
        /// Each failed check throws PackageDirectoryFormatException, with flags showing how far
        /// validation got.
        /// </summary>
        public static void PackToFile(string inputPath, string outputFilePath)
        {
            var dir = new DirectoryInfo(inputPath);
            if(!dir.Exists)
            {
                throw new PackageDirectoryFormatException(inputPath);
            }

            var pkg = new PackageFile();
            // Package.Parse swallows errors, so a missing or unreadable package_info.xml only
            // shows up as an empty id below.
            pkg.Package = Package.Parse(Path.Combine(dir.FullName, "package_info.xml"));
            if(PackageId.IsNullOrEmpty(pkg.Package.Id))
            {
                throw new PackageDirectoryFormatException(inputPath, true);
            }

            pkg.DataPath = Path.Combine(dir.FullName, "Data");
            pkg.InstallInfoPath = Path.Combine(dir.FullName, "Install");
            var dirDataExists = Directory.Exists(pkg.DataPath);
            var dirInstallExists = Directory.Exists(pkg.InstallInfoPath);
            // Both folders are tested before throwing, so the exception lists every missing one;
            // with neither present the list is Data, Install.
            if(!dirDataExists || !dirInstallExists)
            {
                List<string> missingDirectories = new List<string>();
                if(!dirDataExists)
                {
                    missingDirectories.Add("Data");
                }
                if(!dirInstallExists)
                {
                    missingDirectories.Add("Install");
                }
                throw new PackageDirectoryFormatException(inputPath, true, true, missingDirectories);
            }

            // Missing parent folders of the output file are created. GetDirectoryName gives null
            // for a root path, hence the emptiness check.
            string fullPath = Path.GetFullPath(outputFilePath);
            string baseDir = Path.GetDirectoryName(fullPath);
            if(!string.IsNullOrEmpty(baseDir))
            {
                var baseDirInfo = new DirectoryInfo(baseDir);
                if(!baseDirInfo.Exists)
                {
                    baseDirInfo.Create();
                }
            }

            pkg.Save(fullPath);
        }

        /// <summary>
        /// Same checks as PackToFile, but the archive is written inside outputPath under the name
        /// derived from the package id.
        /// </summary>
        public static void PackToDirectory(string inputPath, string outputPath)
        {
            var dir = new DirectoryInfo(inputPath);
            if (!dir.Exists)
            {
                throw new PackageDirectoryFormatException(inputPath);
            }

            var pkg = new PackageFile();
            pkg.Package = Package.Parse(Path.Combine(dir.FullName, "package_info.xml"));
            if (PackageId.IsNullOrEmpty(pkg.Package.Id))
            {
                throw new PackageDirectoryFormatException(inputPath, true);
            }

            pkg.DataPath = Path.Combine(dir.FullName, "Data");
            pkg.InstallInfoPath = Path.Combine(dir.FullName, "Install");
            var dirDataExists = Directory.Exists(pkg.DataPath);
            var dirInstallExists = Directory.Exists(pkg.InstallInfoPath);
            if (!dirDataExists || !dirInstallExists)
            {
                List<string> missingDirectories = new List<string>();
                if (!dirDataExists)
                {
                    missingDirectories.Add("Data");
                }
                if (!dirInstallExists)
                {
                    missingDirectories.Add("Install");
                }
                throw new PackageDirectoryFormatException(inputPath, true, true, missingDirectories);
            }

            var outDirInfo = new DirectoryInfo(outputPath);
            if(!outDirInfo.Exists)
            {
                outDirInfo.Create();
            }

            var outputFile = Path.Combine(outDirInfo.FullName, pkg.Package.FileName);
            
            pkg.Save(outputFile);
        }


        //--------------------------------------
        // events
        //--------------------------------------

        public event EventHandler<DataReceivedEventArgs> OutputDataReceived;

        /// <summary>
        /// The delegate is copied to a local first, so a handler removed on another thread between
        /// the null check and the call cannot cause a null reference.
        /// </summary>
        protected virtual void OnOutputDataReceived(DataReceivedEventArgs e)
        {
            EventHandler<DataReceivedEventArgs> handler = OutputDataReceived;
            if (handler != null) handler(this, e);
        }

        public event EventHandler<DataReceivedEventArgs> ErrorDataReceived;

        protected virtual void OnErrorDataReceived(DataReceivedEventArgs e)
        {
            EventHandler<DataReceivedEventArgs> handler = ErrorDataReceived;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Runs run.cmd through cmd with InstallInfoPath as working directory and blocks until it
        /// exits. A non-zero exit code throws InstallationFailedException with the captured text.
        /// </summary>
        public void Install(string destinationPath)
        {
            var destInfo = new DirectoryInfo(destinationPath);
            if (!destInfo.Exists)
            {
                // The destination exists before the script starts, so the script can write into
                // PKG_DEST.
                destInfo.Create();
            }

            // Without a Package, PKG_NAME and PKG_VERSION are passed as empty strings rather than
            // failing.
            string packageName = !ReferenceEquals(Package, null) ?  Package.Name : ""; 
            string packageVersion = !ReferenceEquals(Package, null) ?  (string)Package.Version : ""; 

            // UseShellExecute must be false for stream redirection and EnvironmentVariables to
            // apply; the four variables are added to a copy of the current process environment.
            Process process = new Process
                                  {
                                      StartInfo =
                                          new ProcessStartInfo
                                              {
                                                  WorkingDirectory = InstallInfoPath,
                                                  FileName = "cmd",
                                                  Arguments = "/c run.cmd",
                                                  EnvironmentVariables =
                                                      {
                                                          {"PKG_DATA", DataPath},
                                                          {"PKG_DEST", destInfo.FullName},
                                                          {"PKG_NAME",packageName},
                                                          {"PKG_VERSION", packageVersion},
                                                      },
                                                  CreateNoWindow = true,
                                                  UseShellExecute = false,
                                                  RedirectStandardOutput = true,
                                                  RedirectStandardError = true
                                              }
                                  };

            var outputSb = new StringBuilder();
            var errorSb = new StringBuilder();
            
            // These handlers run on background threads. A null Data marks the end of the stream
            // and is dropped.
            process.OutputDataReceived += (s, ea) =>
                                              {
                                                  if (ea.Data == null)
                                                      return;

                                                  OnOutputDataReceived(new DataReceivedEventArgs(ea));
                                                  lock (outputSb)
                                                  {
                                                      outputSb.AppendLine(ea.Data);
                                                  }
                                              };

            process.ErrorDataReceived += (s, ea) =>
                                             {
                                                 if (ea.Data == null)
                                                     return;

                                                 OnErrorDataReceived(new DataReceivedEventArgs(ea));
                                                 // Error lines go into the shared output buffer under
                                                 // the same lock, so outputSb holds both streams in
                                                 // arrival order; errorSb gets the error lines alone.
                                                 lock (outputSb)
                                                 {
                                                     outputSb.AppendLine(ea.Data);
                                                 }
                                                 errorSb.AppendLine(ea.Data);
                                             };

            // Asynchronous reading can begin only after Start. WaitForExit without a timeout also
            // waits for the redirected streams to finish, so both buffers are complete before
            // ExitCode is read.
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            process.WaitForExit();

            // The exit code is read before Close releases the process.
            int exitCode = process.ExitCode;
            process.Close();
            process.Dispose();
            
            if(exitCode != 0)
            {
                throw new InstallationFailedException(exitCode, outputSb.ToString(), errorSb.ToString(), Package);
            }
        }

        /// <summary>
        /// If the archive yields an empty id, Load returns without touching the paths or extracting
        /// anything.
        /// </summary>
        public void Load(string inputFile, string outputPath = "")
        {
            Package = Package.ParseFromZipFile(inputFile);
            if (PackageId.IsNullOrEmpty(Package.Id))
            {
                return;
            }

            // The output directory is wiped and recreated, then receives package_info.xml without
            // checksum next to Data and Install, the layout PackToFile accepts.
            if(!string.IsNullOrEmpty(outputPath))
            {
                var dirInfo = new DirectoryInfo(outputPath);
                if (dirInfo.Exists)
                {
                    dirInfo.Delete(true);
                }
                dirInfo.Create();

                DataPath = Path.Combine(dirInfo.FullName, "Data");
                InstallInfoPath = Path.Combine(dirInfo.FullName, "Install");

                using (var sw = new StreamWriter(Path.Combine(dirInfo.FullName, "package_info.xml")))
                {
                    sw.Write(Package.ToXmlString(false));
                }
            }

            // Extraction replaces any existing contents of both target folders.
            using (var zip = new ZipFile(inputFile))
            {
                ExtractDirectory(zip, "Data", DataPath, true);
                ExtractDirectory(zip, "Install", InstallInfoPath, true);
            }

        }

        /// <summary>
        /// Copies the entries under zipDirectory into targetDirectoryPath with that leading folder
        /// stripped, after deleting the target first when shouldReplace is set.
        /// </summary>
        private static void ExtractDirectory(ZipFile zipFile, string zipDirectory, string targetDirectoryPath, bool shouldReplace = true)
        {
            if (Directory.Exists(targetDirectoryPath))
            {
                if (shouldReplace)
                {
                    var di = new DirectoryInfo(targetDirectoryPath);
                    di.Delete(true);
                }
            }
            Directory.CreateDirectory(targetDirectoryPath);

            // A trailing separator keeps the prefix test below from matching a sibling folder,
            // such as Data2 for Data.
            var basePath = Path.GetFullPath(targetDirectoryPath);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            var entries = zipFile.SelectEntries(Path.Combine(zipDirectory, "*"));
            // Counts the segments to strip. For Data this is 1, so the entry Data/bin/a.dll
            // becomes bin/a.dll.
            var entriesToSkip = zipDirectory.Split(new[] { "/" }, StringSplitOptions.RemoveEmptyEntries).Length;
            foreach (var en in entries)
            {
                var newFileName = string.Join("/", en.FileName.Split(new[] { "/" }, StringSplitOptions.None).Skip(entriesToSkip));
                // The folder entry Data/ splits into Data and an empty segment, so it reduces to
                // an empty name and is skipped.
                if (!string.IsNullOrEmpty(newFileName))
                {
                    // Entries whose .. segments would resolve outside the target directory are
                    // skipped; the prefix comparison ignores case.
                    var destination = Path.GetFullPath(Path.Combine(basePath, newFileName.Replace('/', Path.DirectorySeparatorChar)));
                    if (!destination.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Renaming the entry in memory makes Extract write it under the target without
                    // the stripped folder; the archive itself is not saved.
                    en.FileName = newFileName;
                    en.Extract(targetDirectoryPath, ExtractExistingFileAction.OverwriteSilently);
                }
            }
        }
    }
}
