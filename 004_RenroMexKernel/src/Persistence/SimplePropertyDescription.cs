/*
 * Describes one property by a display name and a path, which is resolved against an object on
 * demand through TypeHelper.
 */
namespace RenroMex.Kernel.Persistence
{
    using RenroMex.Kernel.Common;

    public class SimplePropertyDescription : IPropertyDescription
    {
        #region

        public SimplePropertyDescription(string pathString, string displayName)
        {
            Path = pathString;
            DisplayName = displayName;
        }

        #endregion

        #region

        public string DisplayName { get; private set; }

        public string Path { get; private set; }

        #endregion

        #region 

        public object GetValue(object obj)
        {
            // The exception reported by GetNestedPropertyValue is received and ignored, so callers
            // see only the returned value.
            System.Exception ex;
            return TypeHelper.GetNestedPropertyValue(obj, Path, out ex);
        }

        #endregion
    }
}
