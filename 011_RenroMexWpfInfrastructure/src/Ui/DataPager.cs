/*
 * Adds paging buttons for a PagedCollectionView. The constructor builds the buttons and the text
 * into a horizontal panel that becomes the Content. Each click calls the matching Move method of
 * Source. The pager redraws whenever Source is replaced or raises PropertyChanged, which the view
 * does for its page index and count after each refresh.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    /// <Summary>
    /// First / previous / next / last buttons and "page of pages" text for a PagedCollectionView.
    /// </Summary>
    public class DataPager : ContentControl
    {
        /// <summary>
        /// The change callback moves the PropertyChanged subscription from the old view to the new
        /// one, so pages turned on a replaced view no longer redraw this pager.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(PagedCollectionView),
                                                                                                 typeof(DataPager), new PropertyMetadata(null, OnSourceChanged));

        private readonly Button firstButton = new Button { Content = "|<" };
        private readonly Button previousButton = new Button { Content = "<" };
        private readonly Button nextButton = new Button { Content = ">" };
        private readonly Button lastButton = new Button { Content = ">|" };
        private readonly TextBlock pageText = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(6, 0, 6, 0) };

        public DataPager()
        {
            // A click without a Source does nothing. The view returns false for a page out of
            // range, so clicking previous on the first page leaves it unchanged.
            firstButton.Click += (s, ea) => { if (Source != null) Source.MoveToFirstPage(); };
            previousButton.Click += (s, ea) => { if (Source != null) Source.MoveToPreviousPage(); };
            nextButton.Click += (s, ea) => { if (Source != null) Source.MoveToNextPage(); };
            lastButton.Click += (s, ea) => { if (Source != null) Source.MoveToLastPage(); };

            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            panel.Children.Add(firstButton);
            panel.Children.Add(previousButton);
            panel.Children.Add(pageText);
            panel.Children.Add(nextButton);
            panel.Children.Add(lastButton);
            Content = panel;
            // Called here so that a pager without a Source starts with every button disabled, no
            // text and collapsed.
            UpdateState();
        }

        public PagedCollectionView Source
        {
            get { return (PagedCollectionView)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        private static void OnSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pager = (DataPager)d;
            // Both casts are soft, so a null old or new value is skipped. Clearing Source only
            // unsubscribes and then hides the pager.
            var oldSource = e.OldValue as INotifyPropertyChanged;
            if (oldSource != null)
                oldSource.PropertyChanged -= pager.OnSourcePropertyChanged;
            var newSource = e.NewValue as INotifyPropertyChanged;
            if (newSource != null)
                newSource.PropertyChanged += pager.OnSourcePropertyChanged;
            pager.UpdateState();
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateState();
        }

        /// <summary>
        /// Buttons are enabled only where they lead to another page; the pager hides itself when
        /// there is at most one page.
        /// </summary>
        private void UpdateState()
        {
            var source = Source;
            // With no Source both values are 0: 0 > 0 and 0 < -1 are false, so all four buttons
            // are disabled.
            var pageIndex = source == null ? 0 : source.PageIndex;
            var pageCount = source == null ? 0 : source.PageCount;

            firstButton.IsEnabled = previousButton.IsEnabled = pageIndex > 0;
            // For example, index 2 of 5 pages shows "3 / 5" with all buttons enabled. On index 4
            // the test 4 < 4 fails, so next and last are disabled.
            nextButton.IsEnabled = lastButton.IsEnabled = pageIndex < pageCount - 1;
            pageText.Text = pageCount == 0 ? "" : string.Format("{0} / {1}", pageIndex + 1, pageCount);
            Visibility = pageCount > 1 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
