using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RenroMex.Wpf.Infrastructure.Caching;
using RenroMex.Wpf.Infrastructure.Converters;
using RenroMex.Wpf.Infrastructure.Messaging;
using GalaSoft.MvvmLight.Messaging;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// Attached content id: the element's header, content or text is set from the application
    /// content, and set again whenever a ContentChangedMessage arrives.
    /// </Summary>
    public static class ContentHelper
    {
        /// <summary>
        /// One id, or several separated by commas: the first one with content wins; when none has
        /// content the last part of the last id is shown.
        /// </summary>
        public static readonly DependencyProperty ContentIdProperty = DependencyProperty.RegisterAttached("ContentId", typeof (string),
                                                                                                           typeof (ContentHelper), new PropertyMetadata(null, OnContentIdChanged));

        private static readonly List<WeakReference> elements = new List<WeakReference>();

        static ContentHelper()
        {
            Messenger.Default.Register<ContentChangedMessage>(elements, msg => RefreshAll());
        }

        public static string GetContentId(DependencyObject source)
        {
            return (string) source.GetValue(ContentIdProperty);
        }

        public static void SetContentId(DependencyObject target, string value)
        {
            target.SetValue(ContentIdProperty, value);
        }

        private static void OnContentIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d == null)
                return;

            lock (elements)
            {
                if (e.OldValue == null)
                    elements.Add(new WeakReference(d));
            }
            Apply(d);
        }

        private static void RefreshAll()
        {
            List<DependencyObject> alive;
            lock (elements)
            {
                elements.RemoveAll(it => !it.IsAlive);
                alive = elements.Select(it => it.Target).OfType<DependencyObject>().ToList();
            }

            foreach (var element in alive)
            {
                var target = element;
                target.Dispatcher.BeginInvoke(new Action(() => Apply(target)));
            }
        }

        public static string FindContent(string contentId)
        {
            if (string.IsNullOrEmpty(contentId))
                return LabelContentProvider.GetContent(contentId);

            var ids = contentId.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(it => it.Trim()).ToList();
            var found = ids.FirstOrDefault(id => ApplicationState.Instance.HasContent(id));
            return LabelContentProvider.GetContent(found ?? ids.LastOrDefault());
        }

        private static void Apply(DependencyObject d)
        {
            var contentId = GetContentId(d);
            if (contentId == null)
                return;

            var text = FindContent(contentId);
            if (d is HeaderedContentControl)
                ((HeaderedContentControl)d).Header = text;
            else if (d is HeaderedItemsControl)
                ((HeaderedItemsControl)d).Header = text;
            else if (d is DataGridColumn)
                ((DataGridColumn)d).Header = text;
            else if (d is ContentControl)
                ((ContentControl)d).Content = text;
            else if (d is TextBlock)
                ((TextBlock)d).Text = text;
            else if (d is TextBox)
                ((TextBox)d).Text = text;
        }
    }
}
