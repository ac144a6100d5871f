/*
 * Heuristic test for compiler-generated anonymous types. A chain of checks returns false at the
 * first trait that does not fit, and true only if every check passes.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Zalsania.Kernel.Common
{
    public static class TypeHelper
    {
        public static bool IsAnonymous(this Type itemType)
        {
            if (itemType.IsPrimitive)
                return false;

            if (itemType.Namespace != null)
                return false;

            // Any one of these is enough to continue: the CompilerGenerated attribute, a name
            // starting with "<", or a name starting with "VB$".
            if (!itemType.IsDefined(typeof(CompilerGeneratedAttribute), false) && !itemType.Name.StartsWith("<", StringComparison.Ordinal) && !itemType.Name.StartsWith("VB$"))
                return false;

            if (!itemType.IsClass)
                return false;

            if (itemType.BaseType != typeof(object))
                return false;

            if (!itemType.IsSealed)
                return false;

            if (!itemType.Attributes.HasFlag(TypeAttributes.NotPublic))
                return false;

            // Every property must be readable. At least one public instance method must also be
            // neither an accessor nor virtual.
            if (itemType.GetProperties().Any(it => !it.CanRead))
                return false;

            if (!itemType.GetMethods(BindingFlags.Public | BindingFlags.Instance).Any(it => !it.IsSpecialName && !it.IsVirtual))
                return false;

            return true;
        }
    }
}
