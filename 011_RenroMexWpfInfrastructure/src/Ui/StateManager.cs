/*
 * Drives VisualStateManager from a string attached property: each non-null value is applied as the
 * element's visual state. In the designer it is applied at once without transitions. On a loaded
 * element it is queued on the dispatcher with transitions. On an element that is not yet loaded it
 * waits for the Loaded event.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    public class StateManager : DependencyObject
    {
        public static readonly DependencyProperty VisualStateProperty =
            DependencyProperty.RegisterAttached("VisualState", typeof(string), typeof(StateManager),
                                                 new PropertyMetadata(OnVisualStateChanged));

        public static string GetVisualState(DependencyObject obj)
        {
            return (string)obj.GetValue(VisualStateProperty);
        }

        public static void SetVisualState(DependencyObject obj, string value)
        {
            obj.SetValue(VisualStateProperty, value);
        }

        private static void OnVisualStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs ea)
        {
            var frameworkElement = d as FrameworkElement;
            if (frameworkElement == null)
                return;

            var newState = (string)ea.NewValue;
            if (newState == null)
                return;

            if (DesignerProperties.GetIsInDesignMode(d))
            {
                VisualStateManager.GoToState(frameworkElement, newState, useTransitions: false);
            }
            else if (!frameworkElement.IsLoaded) // Check that the element is loaded.
            {
                // Removing before adding keeps a single handler however many times the state
                // changes before load.
                frameworkElement.Loaded -= OnFrameworkElementOnLoaded;
                frameworkElement.Loaded += OnFrameworkElementOnLoaded;
            }
            else
            {
                frameworkElement.Dispatcher.BeginInvoke(new Action(() => VisualStateManager.GoToState(frameworkElement, (string)newState, true)));
            }
        }

        private static void OnFrameworkElementOnLoaded(object s, RoutedEventArgs ea1)
        {
            var frameworkElement = s as FrameworkElement;
            if (frameworkElement == null)
                return;

            frameworkElement.Loaded -= OnFrameworkElementOnLoaded;
            // Reads the current property value rather than the one from the change that
            // subscribed, so only the last state set before load is applied.
            var newState = GetVisualState(frameworkElement);
            if (newState == null)
                return;

            frameworkElement.Dispatcher.BeginInvoke(new Action(() => VisualStateManager.GoToState(frameworkElement, (string) newState, true)));
        }
    }
}
