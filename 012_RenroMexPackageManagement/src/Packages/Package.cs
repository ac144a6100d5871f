/*
 * Describes a package by its id and checksum, and moves that description in and out of XML: a
 * Package element with Name, Version and optional Checksum children, stored in zip archives as the
 * package_info.xml entry. Every parse method ends in Parse(XContainer). The file and zip variants
 * catch every exception and return an empty Package instead, so callers detect failure with
 * PackageId.IsNullOrEmpty on Id. ParseFromZipFile also sets Checksum from the archive stream after
 * reading the entry.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using Ionic.Zip;
using Zalsania.Kernel.Checksums;
using Zalsania.Kernel.Versioning;
using Version = Zalsania.Kernel.Versioning.Version;

namespace RenroMex.PackageManagement.Packages
{
    public class Package
    {
        //--------------------------------------
        // local
        //--------------------------------------
        private readonly PackageId id;


        //--------------------------------------
        // ctor
        //--------------------------------------
        public Package()
            : this(new PackageId())
        {
        }

        public Package(PackageId id)
        {
            this.id = id;
        }

        //--------------------------------------
        // props
        //--------------------------------------
        public string Checksum { get; set; }
        /// <summary>
        /// Taken from the id as name_version.zip, for example tool_ followed by the version text
        /// and .zip for the name tool.
        /// </summary>
        public string FileName
        {
            get { return Id.FileName; }
        }

        public PackageId Id
        {
            get { return id; }
        }

        public string Name
        {
            get { return id.Name; }
        }

        public Version Version
        {
            get { return id.Version; }
        }

        //--------------------------------------
        // pub methods
        //--------------------------------------
        public void AddToZipFile(string packageFile)
        {
            // Opens an existing archive, rewrites its package_info.xml entry and saves it back to
            // the same file.
            using (var file = new ZipFile(packageFile))
            {
                AddToZipFile(file);
                file.Save();
            }
        }

        public void AddToZipFile(ZipFile zipFile)
        {
            // The checksum is left out because ParseFromZipFile derives it from the whole archive.
            // UpdateEntry replaces any entry of the same name.
            zipFile.UpdateEntry("package_info.xml", ToXmlString(false), Encoding.UTF8);
        }

        public XElement ToXElement(bool includeChecksum)
        {
            var element= new XElement("Package", new XElement("Name", Name), new XElement("Version", Version));
            if (includeChecksum)
            {
                // A null Checksum still yields an element, just an empty one.
                element.Add(new XElement("Checksum", Checksum));
            }
                        
            return element;
        }

        public string ToXmlString(bool includeChecksum = true)
        {
            return ToXElement(includeChecksum).ToString();
        }

        /// <summary>
        /// Any exception, such as from a missing entry or malformed XML, yields an empty Package
        /// whose Id fails PackageId.IsNullOrEmpty.
        /// </summary>
        public static Package ParseFromZipFile(Stream stream)
        {
            try
            {
                Package package;
                // After the entry is parsed, the checksum is calculated from the same stream the
                // archive was read from.
                using (ZipFile zip = ZipFile.Read(stream))
                {
                    ZipEntry file = zip["package_info.xml"];
                    using (var reader = file.OpenReader())
                    {
                        package = Parse(reader);
                    }
                }

                package.Checksum = new ShaCalculator().Calculate(stream);
                return package;
            }
            catch
            {
                return new Package();
            }
        }

        /// <summary>
        /// Exceptions from opening the file are also turned into an empty Package.
        /// </summary>
        public static Package ParseFromZipFile(string packageFile)
        {
            try
            {
                using (var stream = File.OpenRead(packageFile))
                {
                    return ParseFromZipFile(stream);
                }
            }
            catch
            {
                return new Package();
            }
        }

        /// <summary>
        /// Reads a standalone package_info.xml file; failures return an empty Package rather than
        /// throwing.
        /// </summary>
        public static Package Parse(string fileName)
        {
            try
            {
                Package package;
                using (FileStream stream = File.OpenRead(fileName))
                {
                    package = Parse(stream);
                }
                return package;
            }
            catch
            {
                return new Package();
            }
        }

        /// <summary>
        /// Unlike the file variants, this does not catch: malformed XML throws to the caller.
        /// </summary>
        public static Package Parse(Stream stream)
        {
            var xdoc = XDocument.Load(stream);
            return Parse(xdoc);
        }

        /// <summary>
        /// Takes the first text node of the first Name, Version and Checksum element found anywhere
        /// below xdoc, and a missing element becomes an empty string. Because the search is
        /// relative, PackageList can pass a single Package element and only its own children are
        /// read. The name is trimmed here and normalized again by PackageId.
        /// </summary>
        public static Package Parse(XContainer xdoc)
        {
            string name = (from it in xdoc.XPathSelectElements(".//Name")
                           select it.Nodes().OfType<XText>().Select(node => node.Value).FirstOrDefault()).FirstOrDefault() ?? "";
            string trimmedName = name.Trim();
            string vers = (from it in xdoc.XPathSelectElements(".//Version")
                           select it.Nodes().OfType<XText>().Select(node => node.Value).FirstOrDefault()).FirstOrDefault() ?? "";
            var version = (Version)vers;
            var res = new Package(new PackageId(trimmedName, version));
            string cs = (from it in xdoc.XPathSelectElements(".//Checksum")
                         select it.Nodes().OfType<XText>().Select(node => node.Value).FirstOrDefault()).FirstOrDefault() ?? "";
            res.Checksum = cs.Trim();
            return res;
        }
    }
}
