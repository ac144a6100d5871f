/*
 * Checks the package rules through the public package-management API: the name and version pairing
 * in install options, the refusals of the pack command, checksum checks on download, replacing a
 * package on add, and the difference a new package list produces. Each test builds its folders,
 * repositories and zip files inside a disposable Sandbox. It then drives either a PackageManager,
 * a PackageRepository or the console manager, and asserts on the files left behind or on the
 * logged lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenroMex.PackageManagement.ManagerApplication;
using RenroMex.PackageManagement.ManagerApplication.Log;
using RenroMex.PackageManagement.ManagerApplication.Options;
using RenroMex.PackageManagement.Packages;
using RenroMex.PackageManagement.Packages.Exceptions;
using RenroMex.PackageManagement.Repositories;
using Xunit;
using PackageManager = RenroMex.PackageManagement.Services.PackageManager;

namespace RenroMex.Tests.PackageManagement
{
    public class PackageRulesTests
    {
        private sealed class ListLog : ILog
        {
            public readonly List<string> Lines = new List<string>();
            public void Add(string message) => Lines.Add(message);
            public void Add(string message, MessageType type) => Lines.Add(type + ": " + message);
            public void Print(string message, MessageType type = MessageType.Info) => Lines.Add(message);
        }

        /// <summary>
        /// Configures the manager with a "local" repository given by folder path and a "remote"
        /// source given by base URI, the two settings each download test needs.
        /// </summary>
        private static PackageManager Manager(string local, string remote) =>
            new PackageManager(new PackageRepositoryFactory(), new RemotePackageSourceFactory(),
                new Dictionary<string, IDictionary<string, string>>
                {
                    { "local", new Dictionary<string, string> { { "path", local } } },
                    { "remote", new Dictionary<string, string> { { "BaseUri", remote } } }
                });

        [Fact]
        public void PackageIdsPairNamesWithVersionsAndSimplifyNames()
        {
            // A "=version" entry belongs to the name before it. "My Tool!" and "my tool" both
            // simplify to "my-tool", so the second pair is a duplicate, and only two ids are
            // expected.
            var options = new InstallOptions { PackageNamesAndVersions = new List<string> { "My Tool!", "=1.2", "b", "my tool", "=1.2" } };
            var ids = options.PackageIds;
            Assert.Equal(new[] { "my-tool_1.2.zip", "b_.zip" }, ids.Select(id => id.FileName));
            Assert.False(PackageId.IsNullOrEmpty(ids[0]));
            // "b" has no version, so its file name is "b_.zip" and IsNullOrEmpty counts it as
            // empty, while the versioned "my-tool" id is not.
            Assert.True(PackageId.IsNullOrEmpty(ids[1]));
        }

        /// <summary>
        /// Each case is formatted with the sandbox root and split on single spaces into arguments,
        /// so the root path must not contain a space.
        /// </summary>
        [Theory]
        [InlineData("pack {0}/nosuch -o {0}/out", "Input directory doesn't exist")]
        [InlineData("pack {0}/src/tool", "Output file or directory not specified")]
        [InlineData("pack {0}/src/tool -o {0}/src/tool/out", "Output path should not be subdirectory of input path")]
        [InlineData("pack {0}/src/tool -f {0}/src/tool/Data/t.zip", "Output file should not point to subdirectory of input path")]
        [InlineData("pack {0}/src/noinstall -o {0}/out", "misses subdirectories: Install")]
        [InlineData("pack {0}/src/noinfo -o {0}/out", "Couldn't read proper package_info.xml")]
        public void PackRefusesBadInputOrOutput(string commandLine, string expected)
        {
            using (var box = new Sandbox())
            {
                // This valid source tree under src/tool serves as the input for the output-path
                // cases.
                box.Source("tool", "1.5", "exit 0\n");
                // Builds a second tree named noinstall and deletes its Install folder, so the
                // check for missing subdirectories fails.
                Directory.Delete(Path.Combine(box.Source("tool", "1.5", "exit 0\n", "noinstall"), "Install"), true);
                // Builds a tree named noinfo without package_info.xml, so reading the package info
                // fails.
                File.Delete(Path.Combine(box.Source("tool", "1.5", "exit 0\n", "noinfo"), "package_info.xml"));
                var log = new ListLog();
                using (var manager = new MyPackageManager(log))
                    Assert.False(manager.Run(ManagerOptions.Parse(string.Format(commandLine, box.Root).Split(' '), TextWriter.Null)));
                Assert.Contains(log.Lines, line => line.StartsWith("Error: ") && line.Contains(expected));
                // A refused pack must not leave an output directory in either place the cases
                // name.
                Assert.False(Directory.Exists(box.P("out")) || Directory.Exists(box.P("src", "tool", "out")));
            }
        }

        [Fact]
        public void DownloadRejectsPackageWhoseChecksumDiffersFromList()
        {
            using (var box = new Sandbox())
            {
                var remote = box.Repository("remote", box.Package("tool", "1.5"));
                box.Repository("local");
                // Gives the local repository the remote list, so the local list still holds the
                // checksum of the first build.
                File.Copy(Path.Combine(remote, "package_list.zip"), box.P("local", "package_list.zip"), true);
                // The served file is another build of the same id, so only its checksum differs.
                File.AppendAllText(Path.Combine(box.P("src", "tool", "Data", "a.txt")), "changed");
                // Overwrites the served zip with the rebuilt package, so the served bytes no
                // longer match the listed checksum.
                File.Copy(box.Package("tool", "1.5"), Path.Combine(remote, "packages", "tool_1.5.zip"), true);
                using (var source = new PackageSource(remote))
                using (var manager = Manager(box.P("local"), source.BaseUri))
                {
                    var ex = Assert.Throws<RemotePackageSourceCorruptedPackageException>(() => manager.Download(new[] { new PackageId("tool", "1.5") }, false));
                    // The exception carries the package as the list describes it, so its checksum
                    // equals the one in the copied list.
                    Assert.Equal(PackageList.ParseFromZipFile(box.P("local", "package_list.zip")).Single().Checksum, ex.ExpectedPackage.Checksum);
                }
            }
        }

        [Fact]
        public void DownloadReplacesCorruptedLocalCopy()
        {
            using (var box = new Sandbox())
            {
                var remote = box.Repository("remote", box.Package("tool", "1.5"));
                box.Repository("local");
                File.Copy(Path.Combine(remote, "package_list.zip"), box.P("local", "package_list.zip"), true);
                // The local file has the listed name but is not a zip, so Download has to fetch it
                // again rather than keep it.
                File.WriteAllText(box.P("local", "packages", "tool_1.5.zip"), "not a zip");
                using (var source = new PackageSource(remote))
                using (var manager = Manager(box.P("local"), source.BaseUri))
                    manager.Download(new[] { new PackageId("tool", "1.5") }, false);
                // After the download, the local file is byte-for-byte the remote one.
                Assert.Equal(File.ReadAllBytes(Path.Combine(remote, "packages", "tool_1.5.zip")), File.ReadAllBytes(box.P("local", "packages", "tool_1.5.zip")));
            }
        }

        [Fact]
        public void AddKeepsExistingPackageUnlessReplaceIsAsked()
        {
            using (var box = new Sandbox())
            {
                var first = box.Package("tool", "1.5");
                var firstChecksum = Package.ParseFromZipFile(first).Checksum;
                box.Repository("local", first);
                File.AppendAllText(box.P("src", "tool", "Data", "a.txt"), "changed");
                var second = box.Package("tool", "1.5");
                using (var repository = new PackageRepository(box.P("local")))
                {
                    // With replace set to false, the repository keeps the package it already holds
                    // for tool 1.5.
                    repository.AddPackageFile(second, false);
                    Assert.Equal(firstChecksum, repository.Find(p => true).Single().Checksum);
                    repository.AddPackageFile(second, true);
                }
                Assert.Equal(Package.ParseFromZipFile(second).Checksum, PackageList.ParseFromZipFile(box.P("local", "package_list.zip")).Single().Checksum);
                Assert.Equal(Package.ParseFromZipFile(second).Checksum, Package.ParseFromZipFile(box.P("local", "packages", "tool_1.5.zip")).Checksum);
            }
        }

        [Fact]
        public void UpdatePackageListReturnsDifferenceAndSavesNewList()
        {
            using (var box = new Sandbox())
            {
                var local = box.Repository("local", box.Package("a", "1.5"), box.Package("b", "1.5"));
                // The repository holds a and b; the new list keeps b, drops a and adds c.
                var newList = new List<Package> { new Package(new PackageId("b", "1.5")), new Package(new PackageId("c", "2.5")) };
                using (var repository = new PackageRepository(local))
                {
                    var diff = repository.UpdatePackageList(newList, true);
                    Assert.Equal(new[] { "a" }, diff.ToDelete.Select(p => p.Name));
                    Assert.Equal(new[] { "c" }, diff.ToAdd.Select(p => p.Name));
                    // A second call with the same list adds nothing; the null check covers a
                    // result whose ToAdd is null rather than empty.
                    Assert.Empty(repository.UpdatePackageList(newList, true).ToAdd ?? new List<Package>());
                }
                // The saved list follows the order of the new list, and a's zip file is deleted
                // while b's stays.
                Assert.Equal(new[] { "b", "c" }, PackageList.ParseFromZipFile(Path.Combine(local, "package_list.zip")).Select(p => p.Name));
                Assert.False(File.Exists(Path.Combine(local, "packages", "a_1.5.zip")));
                Assert.True(File.Exists(Path.Combine(local, "packages", "b_1.5.zip")));
            }
        }
    }
}
