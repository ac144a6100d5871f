/*
 * Renders an object as a short literal for logs. Known primitive types go through a per-type
 * format string, and other objects use their own ToString wrapped in double quotes. Null, and
 * objects whose ToString gives only the type's full name, are declined with false and a null
 * result.
 */
using System;
using System.Collections.Generic;

using Zalsania.Kernel.Extensions;

namespace Zalsania.Kernel.Logging.Serialization {
    public class ToStringSerializerDecorator : AbstractReferenceSerializer {
        public ToStringSerializerDecorator() {
            // Keys must match the exact runtime type, so a boxed byte 255 prints as '0xff', the
            // char x as 'x' and the string abc as abc in double quotes.
            typeFormats = new Dictionary<Type, string> {
                {typeof (String), "\"{0}\""},
                {typeof (Int16), "{0}"},
                {typeof (UInt16), "{0}"},
                {typeof (Int32), "{0}"},
                {typeof (UInt32), "{0}"},
                {typeof (Int64), "{0}"},
                {typeof (UInt64), "{0}"},
                {typeof (Char), "'{0}'"},
                {typeof (Byte), "'0x{0:x}'"},
                {typeof (SByte), "'0x{0:x}'"},
                {typeof (Double), "{0:g}"},
                {typeof (Single), "{0:g}"},
                {typeof (Decimal), "{0}"},
            };
        }

        private readonly IDictionary<Type, string> typeFormats;

        public override bool TrySerialize(object instance, out string result) {
            if (instance == null) {
                result = null;
                return false;
            }

            var objectType = instance.GetType();
            var format = typeFormats.SafeGetValue(objectType);

            if (!string.IsNullOrWhiteSpace(format)) {
                result = string.Format(format, instance);
                return true;
            }

            string tmp;
            try {
                tmp = instance.ToString();
            } catch {
                result = null;
                return false;
            }

            // The object.ToString that is not overridden returns the type's full name, which
            // carries no value, so such objects are declined rather than logged as a type name.
            if (objectType.FullName != tmp) {
                result = string.Format("\"{0}\"", tmp);
                return true;
            }

            result = null;
            return false;
        }
    }
}
