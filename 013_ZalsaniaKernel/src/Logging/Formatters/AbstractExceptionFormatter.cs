/*
 * Turns an exception, or any other logged object, into an XML element tree and returns its text.
 * Format sends exceptions into an <exception> root that holds a header from the subclass's
 * CreateMessageHeader and a <body> built from the exception. All other objects go to the base
 * ObjectFormatter. The BuildElement overloads call one another: the object overload picks a shape
 * by runtime type, exceptions recurse into inner, loader and aggregate exceptions, and overloads
 * return null for parts they cannot or need not build, which the node-list overload then drops.
 * Failures while building become parseExceptionMessage children instead of escaping.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Zalsania.Kernel.Extensions;
using Zalsania.Kernel.Logging.Serialization;

#endregion

namespace Zalsania.Kernel.Logging.Formatters
{
    public abstract class AbstractExceptionFormatter : ObjectFormatter, IExceptionFormatter
    {
        protected AbstractExceptionFormatter(Func<ISerializer> serializerFactory)
            : base(serializerFactory)
        {
        }

        /// <summary>
        /// Exceptions take the XML path; anything else, including null, goes to the base
        /// ObjectFormatter.
        /// </summary>
        public override string Format(object message)
        {
            var ex = message as Exception;
            return ex != null ? Format(ex) : base.Format(message);
        }

        public string Format(Exception ex)
        {
            string result;
            // A null exception gives an empty string rather than an empty <exception> element.
            if (ex == null)
                result = string.Empty;
            else
            {
                try
                {
                    result = BuildElement(
                        "exception",
                        CreateMessageHeader(ex),
                        BuildElement("body", ex)).ToString();
                }
                catch
                {
                    // If building the full tree throws, the output shrinks to an <exception>
                    // element holding only the top-level message.
                    result = BuildElement("exception", ex.Message).ToString();
                }
            }

            return result ?? string.Empty;
        }

        private XElement BuildElement(string key, XNode item)
        {
            return BuildElement(key, new[] {item});
        }

        private XElement BuildElement(string key, params XNode[] items)
        {
            return BuildElement(key, items.AsEnumerable());
        }

        /// <summary>
        /// The node overloads all end here. Null nodes from optional parts are skipped, so an
        /// exception without a stack trace gets no &lt;trace&gt; child. If adding a node throws,
        /// the element returned instead holds only a parseExceptionMessage child.
        /// </summary>
        private XElement BuildElement(string key, IEnumerable<XNode> items)
        {
            try
            {
                var result = CreateElement(key);

                if (items == null)
                    return result;

                foreach (var item in items.Where(it => it != null))
                {
                    result.Add(item);
                }

                return result;
            }
            catch (Exception exception)
            {
                return BuildElement(key, BuildElement("parseExceptionMessage", exception.Message));
            }
        }

        /// <summary>
        /// Builds one exception's element with its children in a fixed order: message, source,
        /// trace, LoaderExceptions, body for InnerException, then innerExceptions. The body
        /// recursion stops when InnerException is null, because a null exception yields no element.
        /// </summary>
        protected virtual XElement BuildElement(string key, Exception ex)
        {
            if (ex == null)
                return null;

            XElement loaderExceptions = null;
            var loaderException = ex as ReflectionTypeLoadException;
            if (loaderException != null)
            {
                loaderExceptions = BuildElement("LoaderExceptions", "exception", loaderException.LoaderExceptions);
            }

            XElement innerExceptions = null;
            var aggregateException = ex as AggregateException;
            if (aggregateException != null)
            {
                // AggregateException.InnerException is the first of InnerExceptions, so that
                // exception appears both under body and in this list.
                innerExceptions = BuildElement("innerExceptions", "exception", aggregateException.InnerExceptions);
            }

            var result = BuildElement(
                key,
                BuildElement("message", ex.Message),
                BuildElement("source", ex.Source),
                BuildElement("trace", ex.StackTrace),
                loaderExceptions,
                BuildElement("body", ex.InnerException),
                innerExceptions);

            return result;
        }

        /// <summary>
        /// Returns null when either name is blank or items is null. Otherwise each item becomes an
        /// elementKey child through the object overload, and null items produce no child.
        /// </summary>
        protected XElement BuildElement(string key, string elementKey,
            IEnumerable items)
        {
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(elementKey) || items == null)
                return null;

            return BuildElement(key, items.Cast<object>()
                .Select(it => BuildElement(elementKey, it)));
        }

        protected XElement BuildElement<T>(string key, IEnumerable<KeyValuePair<string, T>> items)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;

            try
            {
                // A null sequence gives an empty element. Select is lazy, so pairs are converted
                // while the IEnumerable<XNode> overload enumerates them, and a failure there is
                // handled by that overload's catch.
                var elements = (items ?? new KeyValuePair<string, T>[0])
                    .Select(BuildElement);
                return BuildElement(key, elements);
            }
            catch (Exception exception)
            {
                return BuildElement(key, BuildElement("parseExceptionMessage", exception.Message));
            }
        }

        protected XElement BuildElement<T>(KeyValuePair<string, T> kv)
        {
            if (string.IsNullOrWhiteSpace(kv.Key))
                return null;

            return BuildElement(kv.Key, kv.Value);
        }

        /// <summary>
        /// Picks the element's shape from the runtime type, and the first match wins: text, a
        /// wrapped node or node list, an exception tree, key/value children, and finally serialized
        /// text.
        /// </summary>
        protected virtual XElement BuildElement(string key, object value)
        {
            if (value == null)
                return null;

            try
            {
                var stringValue = value as string;
                if (stringValue != null)
                    return BuildElement(key, stringValue);

                var xNode = value as XNode;
                if (xNode != null)
                    return BuildElement(key, xNode);

                var xElements = value as IEnumerable<XNode>;
                if (xElements != null)
                    return BuildElement(key, xElements);

                var exception = value as Exception;
                if (exception != null)
                    return BuildElement(key, exception);

                // KeyValuePair is a struct, so a sequence of string pairs is not a sequence of
                // object pairs, and each needs its own test.
                var elements = value as IEnumerable<KeyValuePair<string, string>>;
                if (elements != null)
                    return BuildElement(key, elements);

                var objectElements = value as IEnumerable<KeyValuePair<string, Object>>;
                if (objectElements != null)
                    return BuildElement(key, objectElements);

                var nameCollection = value as System.Collections.Specialized.NameValueCollection;
                if (nameCollection != null)
                {
                    // Each key repeats once per value. Key a with values 1 and 2 yields two <a>
                    // children holding 1 and 2, and a key with no values yields none.
                    var items = nameCollection.Cast<string>().SelectMany(key1 =>
                    {
                        var suffixes = nameCollection.GetValues(key1);
                        return suffixes == null ? Enumerable.Empty<string>() : suffixes;
                    }, (key1, value1) => new KeyValuePair<string, string>(key1, value1));
                    return BuildElement(key, items);
                }

                // Anything not matched above becomes text from the inherited Serialize.
                return BuildElement(key, Serialize(value));
            }
            catch (Exception exception)
            {
                return BuildElement(key, BuildElement("parseExceptionMessage", exception.Message));
            }
        }

        /// <summary>
        /// A blank value still yields an empty element, so a field that is present but empty shows
        /// up in the output.
        /// </summary>
        private XElement BuildElement(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;

            var element = CreateElement(key);
            if (!string.IsNullOrWhiteSpace(value))
            {
                element.Add(new XText(value));
            }
            return element;
        }

        protected abstract XElement CreateMessageHeader(Exception ex);


        /// <summary>
        /// Names that XML rejects, such as one containing a space or starting with a digit, make
        /// the XElement constructor throw. The fallback then writes &lt;item key="1st"/&gt; for the
        /// key 1st.
        /// </summary>
        private XElement CreateElement(string key,
            string defaultTag = "item", string keyAttribute = "key")
        {
            XElement xml;
            try
            {
                xml = new XElement(key);
            }
            catch
            {
                xml = new XElement(defaultTag);
                xml.Add(new XAttribute(keyAttribute, key));
            }
            return xml;
        }
    }
}
