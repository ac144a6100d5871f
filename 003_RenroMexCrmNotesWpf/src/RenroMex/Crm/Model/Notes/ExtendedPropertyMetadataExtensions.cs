/*
 * Extension methods that attach value accessors and grid presentation details to
 * ExtendedPropertyMetadata. The With methods choose how a property is read and written for an
 * entity of type T. The options are a script compiled by an ICalculatorFactory, a supplied getter,
 * reflection on a same-named CLR property, or the string indexer of an ICustomObject. Each method
 * returns the metadata unchanged when its case does not apply. The other methods build a read-only
 * DataGridColumnDescription from styles held as application resources, and map the property type
 * to member names used for display and sorting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenroMex.Crm.Notes.Wpf.Model;
using RenroMex.Crm.Notes.Wpf.Model.Calculator;
using RenroMex.Wpf.Infrastructure.Caching;
using Zalsania.Kernel.Extensions;
using RenroMex.Wpf.Infrastructure.Ui;

namespace RenroMex.Crm.Model.Notes
{
    public static class ExtendedPropertyMetadataExtensions
    {
        public static ExtendedPropertyMetadata WithCalculatableGetAndSet<T>(this ExtendedPropertyMetadata propertyMetadata, ICalculatorFactory calculatorFactory, Action<T, object> setter)
        {
            // Properties that are not calculatable, or whose script is blank, keep their existing
            // accessors.
            if (!propertyMetadata.IsCalculatable || string.IsNullOrWhiteSpace(propertyMetadata.Metadata.Script))
                return propertyMetadata;

            var calculator = calculatorFactory.CreateFromCode(propertyMetadata.Metadata.Script);
            // Neither accessor acts on entities that are not T: the getter yields null and the
            // setter does nothing. The calculator's Dependencies are passed on together with the
            // existing CalculationOrder.
            return propertyMetadata.Create(entity => (entity is T) ? calculator.Calculate(entity) : null, setter==null ? (Action<object, object>) null : (entity,value) => { if (entity is T) setter((T)entity, value); }, calculator.Dependencies, calculationOrder: propertyMetadata.CalculationOrder);
        }

        public static ExtendedPropertyMetadata WithCalculatableGet<T>(this ExtendedPropertyMetadata propertyMetadata, Func<T, object> getter, IList<string> dependencies)
        {
            if (!propertyMetadata.IsCalculatable || getter == null)
                return propertyMetadata;
            // Only a getter is installed; the setter is null, and the caller supplies the
            // dependency names.
            return propertyMetadata.Create(entity => (entity is T) ? getter((T) entity) : null, null, dependencies, calculationOrder:propertyMetadata.CalculationOrder);
        }

        public static ExtendedPropertyMetadata WithPredefinedGetAndSet<T>(this ExtendedPropertyMetadata propertyMetadata)
        {
            if (!propertyMetadata.IsPredefined)
                return propertyMetadata;
            try
            {
                // Key must exactly match a public property name on T, because GetProperty is
                // case-sensitive by default; otherwise the metadata comes back unchanged.
                var propInfo = typeof(T).GetProperty(propertyMetadata.Key);
                if (propInfo == null)
                    return propertyMetadata;
                // A read-only property gets a null setter, and a write-only property gets a null
                // getter.
                return propertyMetadata.WithGetAndSet<T>(propInfo.CanRead ? (T entity) => propInfo.GetValue(entity, null) : (Func<T, object>)null, propInfo.CanWrite ? (T entity, object value) => propInfo.SetValue(entity, value, null) : (Action<T, object>)null);
            }
            catch
            {
                return propertyMetadata;
            }
        }

        public static ExtendedPropertyMetadata WithDefaultGetAndSet<T>(this ExtendedPropertyMetadata propertyMetadata, ICalculatorFactory calculatorFactory)
        {
            // Attached properties are given a null getter and a null setter.
            if (propertyMetadata.IsAttached) 
                return propertyMetadata.WithGetAndSet<T>(null, null);
            //Non-attached property - for example, Name
            if (propertyMetadata.IsPredefined && typeof(T).GetProperty(propertyMetadata.Key) != null)
                return WithPredefinedGetAndSet<T>(propertyMetadata);
            //Non-attached custom object - for example, CustomEntity.MyCustomObject
            if (typeof(ICustomObject).IsAssignableFrom(typeof(T)))
            {                
                // A scripted custom-object property reads its value from the script, while writes
                // still go to the object's indexer under Key.
                if (propertyMetadata.IsCalculatable && !string.IsNullOrWhiteSpace(propertyMetadata.Metadata.Script))
                {
                    return propertyMetadata.WithCalculatableGetAndSet<ICustomObject>(calculatorFactory, (entity, value) => entity[propertyMetadata.Key] = value);
                }
                var name = propertyMetadata.Key;
                return propertyMetadata.WithGetAndSet<ICustomObject>(entity => entity[name],
                    (entity, value) => entity[name] = value);
            }

            // Other types with no matching property keep the metadata as it was.
            return propertyMetadata;
        }

        static T GetResource<T>(string resourceName)
        {
            return (T)ApplicationState.Instance.GetResource<T>(resourceName);
        }

        public static DataGridColumnDescription ToDataGridColumnDescription(this ExtendedPropertyMetadata it, string bindingPath, string sortMemberPath = null)
        {
            var style = it.Styles.SafeGetValue("grid");
            // Only the "grid" style entry is used. Its cell style, element style and template
            // names are each looked up as application resources and applied only when the lookup
            // is non-null.
            var cellStyle = (style != null && style.Name != null)
                            ? GetResource<System.Windows.Style>(style.Name)
                            : null;
            var elementStyle = (style != null && style.ElementStyleName != null)
                                   ? GetResource<System.Windows.Style>(style.ElementStyleName)
                                   : null;
            var cellTemplate = (style != null && style.TemplateName != null)
                              ? GetResource<System.Windows.DataTemplate>(style.TemplateName)
                              : null;
            // Columns are always read-only. Key becomes the header when DisplayName is null or
            // empty.
            DataGridColumnDescription result = new DataGridColumnDescription()
            {
                IsReadOnly = true,
                Header = !string.IsNullOrEmpty(it.DisplayName) ? it.DisplayName : it.Key,
                BindingPath = bindingPath,
                SortMemberPath = sortMemberPath
            };
            if (cellStyle != null)
                result.CellStyle = cellStyle;
            if (elementStyle != null) 
                result.ElementStyle = elementStyle;
            if (cellTemplate != null)
                result.CellTemplate = cellTemplate;

            return result;
        }

        public static string GetDisplayValue(this ExtendedPropertyMetadata it)
        {

            var type = it.Type;
            var comparer = StringComparer.InvariantCultureIgnoreCase;
            var listTypes = new[] { "combo", "multiselect" };
            // Combo and multiselect inputs always display DisplayValue, whatever their type.
            // Comparisons ignore case, so "Decimal" matches "decimal".
            if (listTypes.Contains(it.InputType, comparer))
                return "DisplayValue";

            if (comparer.Equals(type, "decimal"))
                return "DecimalValue";
            else if (comparer.Equals(type, "int"))
                return "IntValue";
            else if (comparer.Equals(type, "date"))
                return "DateTimeValue";
            else if (comparer.Equals(type, "datetime"))
                return "DateTimeValue";
            else if (comparer.Equals(type, "string"))
                return "StringValue";
            // Unknown or null types also display DisplayValue.
            return "DisplayValue";
        }

        public static string GetSortPath(this ExtendedPropertyMetadata it)
        {
            var type = it.Type;
            var comparer = StringComparer.InvariantCultureIgnoreCase;
            if (comparer.Equals(type, "decimal"))
                return "DecimalValue";
            if (comparer.Equals(type, "int"))
                return "IntValue";
            if (comparer.Equals(type, "date"))
                return "DateTimeValue";
            if (comparer.Equals(type, "datetime"))
                return "DateTimeValue";
            if (comparer.Equals(type, "string"))
                return "StringValue";
            // Unlike GetDisplayValue, this ignores the input type and sorts unknown types by
            // Value; for example, a combo of type int sorts by IntValue but displays DisplayValue.
            return "Value";
        }
    }
}
