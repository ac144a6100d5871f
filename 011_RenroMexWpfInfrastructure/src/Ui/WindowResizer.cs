/*
 * Lets a borderless window be resized by the user through elements marked with the attached
 * ResizeDirection. The constructor stores the window's HwndSource when the source is created, and
 * it wires every marked element once the window has Loaded. Hovering a marked element shows a
 * matching sizing cursor. Pressing on it sends WM_SYSCOMMAND to the window so Windows runs its own
 * sizing operation. Afterwards, the window is clamped to its minimum size and pulled back toward
 * the work area.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using RenroMex.Wpf.Infrastructure.Ui.Extensions;

namespace RenroMex.Wpf.Infrastructure.Ui
{
    public class WindowResizer
    {
        /// <summary>
        /// Marks an element as a resize grip; the default None leaves the element inert.
        /// </summary>
        public static readonly DependencyProperty ResizeDirectionProperty = DependencyProperty.RegisterAttached("ResizeDirection", typeof(ResizeDirection),
            typeof(WindowResizer), new PropertyMetadata(ResizeDirection.None));

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);

        private const int WM_SYSCOMMAND = 0x112;
        private readonly Window activeWin;
        private HwndSource hwndSource;

        /// <summary>
        /// Must be constructed before the window is shown, because hwndSource is only filled in by
        /// the SourceInitialized handler that it attaches.
        /// </summary>
        public WindowResizer(Window activeW)
        {
            activeWin = activeW;
            activeWin.SourceInitialized += InitializeWindowSource;
            activeWin.Loaded += (s,ea) => ConnectResizeGrips();
        }

        public static ResizeDirection GetResizeDirection(DependencyObject source)
        {
            return (ResizeDirection)source.GetValue(ResizeDirectionProperty);
        }

        public static void SetResizeDirection(DependencyObject source, ResizeDirection value)
        {
            source.SetValue(ResizeDirectionProperty, value);
        }

        /// <summary>
        /// Only grips present in the tree at Loaded time get handlers; grips added later are not
        /// wired.
        /// </summary>
        void ConnectResizeGrips()
        {
            var grips = activeWin.Descendants<UIElement>(depth: 1000).Where(it => GetResizeDirection(it) != ResizeDirection.None);

            foreach (var grip in grips)
            {
                grip.MouseEnter += OnMouseEnter;
                grip.MouseLeave += OnMouseLeave;
                grip.PreviewMouseDown += OnPreviewMouseDown;
            }
        }

        /// <summary>
        /// Raises the width and height to their minimums and keeps the right and bottom edges no
        /// more than 15 units past the work area. With a work area right edge of 1920 and a width
        /// of 800, Left is capped at 1135.
        /// </summary>
        private void AdjustWindowSize()
        {
            if (activeWin.Width < activeWin.MinWidth) activeWin.Width = activeWin.MinWidth;
            if (activeWin.Height < activeWin.MinHeight) activeWin.Height = activeWin.MinHeight;
            var workingArea = SystemParameters.WorkArea;
            const int adjustment = 15;
            var rightBorderLocation = workingArea.Right - activeWin.Width + adjustment;
            if (activeWin.Left > rightBorderLocation) activeWin.Left = rightBorderLocation;
            var bottomBorderLocation = workingArea.Bottom - activeWin.Height + adjustment;
            if (activeWin.Top > bottomBorderLocation) activeWin.Top = bottomBorderLocation;
        }

        private void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ResizeWindow(sender);
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ResetCursor();
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            DisplayResizeCursor(sender);
        }

        /// <summary>
        /// While the left button is held, for example mid-resize, the sizing cursor is kept.
        /// </summary>
        private void ResetCursor()
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
                activeWin.Cursor = Cursors.Arrow;
        }

        private void InitializeWindowSource(object sender, System.EventArgs e)
        {
            var visual = (System.Windows.Media.Visual)sender;
            hwndSource = PresentationSource.FromVisual(visual) as HwndSource;
        }

        /// <summary>
        /// 61440 is the SC_SIZE system command. Adding the direction's integer value picks the edge
        /// or corner, so ResizeDirection's numeric values must match the ones Windows expects.
        /// </summary>
        private void ResizeWindow(ResizeDirection direction)
        {
            if (direction == ResizeDirection.None)
                return;

            // This sends a message to Windows that you wish to resize the window.
            SendMessage(hwndSource.Handle, WM_SYSCOMMAND, (System.IntPtr)(61440 + (int)direction), System.IntPtr.Zero);
        }

        /// <summary>
        /// Refreshes the cursor, starts the system resize, and then corrects the size and position.
        /// </summary>
        private void ResizeWindow(object sender)
        {
            DisplayResizeCursor(sender);
            var senderElement = sender as FrameworkElement;
            var directionValue = GetResizeDirection(senderElement);
            ResizeWindow(directionValue);
            AdjustWindowSize();
        }

        /// <summary>
        /// None and any other unlisted direction leave the current cursor unchanged.
        /// </summary>
        void DisplayResizeCursor(object sender)
        {
            var senderElement = sender as DependencyObject;
            var directionValue = GetResizeDirection(senderElement);
            switch (directionValue)
            {
                case ResizeDirection.Top:
                case ResizeDirection.Bottom:
                    activeWin.Cursor = Cursors.SizeNS;
                    break;
                case ResizeDirection.Left:
                case ResizeDirection.Right:
                    activeWin.Cursor = Cursors.SizeWE;
                    break;
                case ResizeDirection.TopLeft:
                case ResizeDirection.BottomRight:
                    activeWin.Cursor = Cursors.SizeNWSE;
                    break;
                case ResizeDirection.TopRight:
                case ResizeDirection.BottomLeft:
                    activeWin.Cursor = Cursors.SizeNESW;
                    break;
                default:
                    break;
            }
        }
    }
}
