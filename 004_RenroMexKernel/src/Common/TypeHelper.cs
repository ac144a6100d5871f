namespace RenroMex.Kernel.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Reflection;

    /// <summary>
    /// Property names and dotted property paths by reflection.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>
        /// The member name of an expression such as () => Prop or () => this.Prop.
        /// </summary>
        public static string GetPropertyName<TP>(Expression<Func<TP>> propertyExpression)
        {
            var body = propertyExpression.Body as MemberExpression
                       ?? (propertyExpression.Body as UnaryExpression)?.Operand as MemberExpression;
            if (body == null)
            {
                throw new ArgumentException("The expression does not name a property.", nameof(propertyExpression));
            }
            return body.Member.Name;
        }

        /// <summary>
        /// The display name of a property path: its last dotted part.
        /// </summary>
        public static string GetPropertyName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            return path.Substring(path.LastIndexOf('.') + 1);
        }

        /// <summary>
        /// The path without its first count dotted parts; throws when it has no more than count parts.
        /// </summary>
        public static string SkipPathComponents(string path, int count)
        {
            var parts = path.Split('.');
            if (count < 0 || count >= parts.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(count), "The path '" + path + "' has too few parts.");
            }
            return string.Join(".", parts.Skip(count));
        }

        /// <summary>
        /// The type at the end of a dotted property path, or null when the path does not resolve.
        /// </summary>
        public static Type GetNestedPropertyType(Type type, string path)
        {
            if (type == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            foreach (var part in path.Split('.'))
            {
                var property = type.GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                if (property == null)
                {
                    return null;
                }
                type = property.PropertyType;
            }
            return type;
        }

        /// <summary>
        /// The value at the end of a dotted property path; null when a step is null. A path that
        /// does not resolve gives null and the error in ex.
        /// </summary>
        public static object GetNestedPropertyValue(object obj, string path, out Exception ex)
        {
            ex = null;
            try
            {
                foreach (var part in path.Split('.'))
                {
                    if (obj == null)
                    {
                        return null;
                    }
                    var property = obj.GetType().GetProperty(part, BindingFlags.Public | BindingFlags.Instance);
                    if (property == null)
                    {
                        throw new MissingMemberException(obj.GetType().FullName, part);
                    }
                    obj = property.GetValue(obj, null);
                }
                return obj;
            }
            catch (Exception e)
            {
                ex = e;
                return null;
            }
        }

        /// <summary>
        /// The public instance properties of type by name, in any case, less the excluded names.
        /// </summary>
        public static IDictionary<string, PropertyInfo> GetPublicPropertyInfos(Type type, string[] excludedNames)
        {
            var excluded = new HashSet<string>(excludedNames ?? new string[0], StringComparer.InvariantCultureIgnoreCase);
            var result = new Dictionary<string, PropertyInfo>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!excluded.Contains(property.Name) && property.GetIndexParameters().Length == 0)
                {
                    result[property.Name] = property;
                }
            }
            return result;
        }
    }
}
