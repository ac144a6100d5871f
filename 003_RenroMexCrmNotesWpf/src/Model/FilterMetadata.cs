/*
 * Parses an XML string and exposes the root element's IsActive attribute as a nullable boolean;
 * blank or malformed XML makes Parse return null.
 */
using System;
using System.Xml.Linq;

namespace RenroMex.Crm.Notes.Wpf.Model
{
    public class FilterMetadata
    {
        public bool? IsActive { get; private set; }

        public static FilterMetadata Parse(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            try
            {
                var result = new FilterMetadata();
                var document = XDocument.Parse(xml);
                var root = document.Root;
                var attrActive = root.Attribute("IsActive");
                bool val;
                // A missing attribute, or a value such as "yes" that bool.TryParse rejects, leaves
                // IsActive null rather than false.
                if (attrActive != null && bool.TryParse(attrActive.Value, out val))
                {
                    result.IsActive = val;
                }
                return result;
            }
            catch
            {
            }
            return null;
        }
    }
}
