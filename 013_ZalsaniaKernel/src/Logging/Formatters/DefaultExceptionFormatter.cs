/*
 * Fills the <head> part of an exception's XML with named values, each produced by a function
 * registered under a key. The constructor registers message and sqlException, and
 * AddHeaderProperty adds or replaces others. CreateMessageHeader runs every registered function
 * against the exception, collects the results into a dictionary and hands it to the inherited
 * BuildElement, which shapes each value by its type.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using Zalsania.Kernel.Logging.Serialization;

#endregion

namespace Zalsania.Kernel.Logging.Formatters
{
    public class DefaultExceptionFormatter : AbstractExceptionFormatter
    {
        /// <summary>
        /// Keys compare case-insensitively, so registering "Message" replaces the built-in
        /// "message" entry rather than adding a second one.
        /// </summary>
        private readonly Dictionary<string, Func<Exception, object>> headerPropertyFuncs =
            new Dictionary<string, Func<Exception, object>>(StringComparer.InvariantCultureIgnoreCase);


        public DefaultExceptionFormatter(Func<ISerializer> serializerFactory = null) : base(serializerFactory)
        {
            AddHeaderProperty("message", ExtractMessage);
            AddHeaderProperty("sqlException", ExtractSqlException);
        }

        private Dictionary<string, Func<Exception, object>> HeaderPropertyFuncs
        {
            get { return headerPropertyFuncs; }
        }

        /// <summary>
        /// A blank key is ignored. A null function is stored but skipped when the header is built.
        /// </summary>
        public void AddHeaderProperty(string key, Func<Exception, object> propertyFunc)
        {
            if (string.IsNullOrWhiteSpace(key))
                return;

            HeaderPropertyFuncs[key] = propertyFunc;
        }

        /// <summary>
        /// Prefers the inner exception's message, looking one level deep only: for A wrapping B
        /// wrapping C, B's message is returned.
        /// </summary>
        private static object ExtractMessage(Exception ex)
        {
            return ex == null
                ? null
                : ex.InnerException == null ? ex.Message : ex.InnerException.Message;
        }

        /// <summary>
        /// Returns null for anything but a SqlException, and a null value yields no element, so the
        /// header then simply lacks sqlException. The errors list holds ready-made &lt;error&gt;
        /// elements; as a list of XElement it matches the IEnumerable&lt;XNode&gt; branch and
        /// becomes their parent.
        /// </summary>
        protected object ExtractSqlException(Exception ex)
        {
            var sqlException = ex as SqlException;
            if (sqlException == null)
                return null;
            var properties = new Dictionary<string, object>
            {
                {"ErrorCode", sqlException.ErrorCode},
                {"errors", sqlException.Errors.OfType<SqlError>().Select(it => BuildElement<object>("error",
                    new Dictionary<string, object>
                    {
                        {"Class", it.Class},
                        {"Message", it.Message},
                        {"LineNumber", it.LineNumber},
                        {"Number", it.Number},
                        {"Procedure", it.Procedure},
                        {"Server", it.Server},
                        {"Source", it.Source},
                        {"State", it.State},
                    })).ToList()
                }
            };
            return properties;
        }

        protected override XElement CreateMessageHeader(Exception ex)
        {
            if (ex == null)
                return null;

            var header = new Dictionary<string, object>();
            foreach (var keyValue in HeaderPropertyFuncs.Where(kv => kv.Value != null))
            {
                try
                {
                    header[keyValue.Key] = keyValue.Value(ex);
                }
                catch (Exception subException)
                {
                    // A throwing function does not abort the header. Its entry becomes a
                    // parseException element, which the XNode branch then nests under the key.
                    header[keyValue.Key] = BuildElement("parseException", (object)subException.Message);
                }
            }

            return BuildElement("head", header);
        }
    }
}
