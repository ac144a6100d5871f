/*
 * Selects a DataTemplate by evaluating the KeyPropertyPath binding against the item. The result is
 * used as a key into Templates. When there is no template for that key, or when any step throws,
 * DefaultTemplate is returned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RenroMex.Wpf.Assets.Converters
{
	public class NameTemplateSelector : DataTemplateSelector {
    public ResourceDictionary Templates { get; set; }
    public DataTemplate DefaultTemplate { get; set; }

    public string KeyPropertyPath { get; set; }

    private class ValueWrapper : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                "Value", typeof(object), typeof(ValueWrapper),
                new UIPropertyMetadata());

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }

    /// <summary>
    /// A binding applied to a throwaway DependencyObject is evaluated at once, so reading Value
    /// gives the path's current value on the item.
    /// </summary>
    private object EvalBinding(Binding b)
    {
        var wrapper = new ValueWrapper();
        BindingOperations.SetBinding(wrapper, ValueWrapper.ValueProperty, b);
        return wrapper.Value;
    }

    public override DataTemplate SelectTemplate(object item, DependencyObject container) {
        try
        {
            var b = new Binding(KeyPropertyPath);
            b.Source = item;
            var key = EvalBinding(b) as object;

            // If Templates is unset, the lookup throws and the catch returns DefaultTemplate.
            DataTemplate template = Templates[key] as DataTemplate;
            if (template == null)
                template = DefaultTemplate;

            return template;
        }
        catch {
            return DefaultTemplate;
        }
    }
}

}
