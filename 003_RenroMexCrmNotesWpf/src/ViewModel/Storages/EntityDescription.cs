/*
 * Pairs an entity type name and a CLR type with a function that extracts EntityInfo from an
 * instance. The generic subclass captures T and wraps a typed getter so that GetInfo can accept
 * any object.
 */
using System;
using RenroMex.Kernel.Relationships;

namespace RenroMex.Crm.Notes.Wpf.ViewModel.Storages
{
    public class EntityDescription
    {
        /// <summary>
        /// Entity type.
        /// </summary>
        public Type EntityType { get; protected set; }

        /// <summary>
        /// The getter is private, so outside code reaches the function only through GetInfo.
        /// </summary>
        protected Func<object, EntityInfo> InfoGetter { private get; set; }

        /// <summary>
        /// Entity type description.
        /// </summary>
        public string Type { get; protected set; }

        protected static Func<object, EntityInfo> WrapInfoGetter<T>(Func<T, EntityInfo> func)
        {
            // A null getter becomes a function that always returns null.
            if (func == null) return o => null;

            return o =>
                   {
                       // Objects that are not of type T yield null instead of failing a cast.
                       if (!(o is T)) return null;
                       return func((T) o);
                   };
        }

        /// <summary>
        /// Get entity info.
        /// </summary>
        /// <param name="entityInstance"> entity instance. </param>
        /// <returns> entity info. </returns>
        public EntityInfo GetInfo(object entityInstance)
        {
            // A null instance or a missing getter yields null.
            if (entityInstance == null || InfoGetter == null) return null;
            return InfoGetter(entityInstance);
        }

        public static EntityDescription Create<T>(string type, Func<T, EntityInfo> infoGetter)
        {
            // The result is the generic subclass, typed by T.
            return new EntityDescription<T>(type, infoGetter);
        }
    }

    public class EntityDescription<T> : EntityDescription
    {
        public EntityDescription(string type, Func<T, EntityInfo> infoGetter)
        {
            Type = type;
            EntityType = typeof (T);
            InfoGetter = WrapInfoGetter(infoGetter);
        }
    }
}
