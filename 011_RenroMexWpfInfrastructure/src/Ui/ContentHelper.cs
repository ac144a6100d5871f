using System.Windows;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// Attached content id of an element: one id, or several separated by commas.
    /// </Summary>
    public static class ContentHelper
    {
        public static readonly DependencyProperty ContentIdProperty = DependencyProperty.RegisterAttached("ContentId", typeof (string),
                                                                                                           typeof (ContentHelper), new PropertyMetadata(null));
    }
}
