/*
 * Keeps a WPF window pinned to one corner of the primary screen's work area, inset by a Thickness
 * margin. Once the window loads it is placed straight away. A display-settings change or a window
 * move starts a background task instead, which places the window five times at 100 ms intervals
 * and sends each placement to the behavior's dispatcher. One lock guards both the pending-task
 * field and the placement itself.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;

namespace RenroMex.Wpf.Assets.Behaviors
{
  public enum Corner
  {
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
  }

  public class CornerPositionBehavior : Behavior<Window>
  {
    /// <summary>
    /// Shared by PositionSlow, its continuation and PositionInRect, so a burst starts and clears
    /// atomically and placements never overlap.
    /// </summary>
    private readonly Object lockObject = new Object();

    /// <summary>
    /// Non-null while a repositioning burst runs; the continuation resets it so a later event can
    /// start a new burst.
    /// </summary>
    private Task positionTask;

    public static readonly DependencyProperty CornerProperty = DependencyProperty.Register(
        "Corner", typeof(Corner), typeof(CornerPositionBehavior), new UIPropertyMetadata (Corner.BottomRight));

    /// <summary>
    /// Left and Top shift the window inward from those edges; Right and Bottom reduce the space
    /// left for it.
    /// </summary>
    public static readonly DependencyProperty DistanceProperty = DependencyProperty.Register(
        "Distance", typeof(Thickness), typeof(CornerPositionBehavior), new UIPropertyMetadata (new Thickness (0)));

    public Corner Corner {
      get { return (Corner)GetValue (CornerProperty); }
      set { SetValue (CornerProperty, value); }
    }

    public Thickness Distance {
      get { return (Thickness)GetValue (DistanceProperty); }
      set { SetValue (DistanceProperty, value); }
    }

    protected override void OnAttached ()
    {
      base.OnAttached();

      // Update on settings change or window location changes
      SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
      AssociatedObject.LocationChanged += OnLocationChanged;
      AssociatedObject.Loaded += OnWindowLoaded;
    }

    private void OnDisplaySettingsChanged (object sender, EventArgs e)
    {
      PositionSlow();
    }

    private void OnLocationChanged (object sender, EventArgs e)
    {
      PositionSlow();
    }

    private void OnWindowLoaded (object sender, RoutedEventArgs e)
    {
      PositionWindow();
    }

    /* The window may not have its final size yet when it is positioned.
     * 
     * Briefly loop, and every time sleep 100ms, and then on the dispatcher thread,
     * reposition the window.
     */

    private void PositionSlow()
    {
      lock (lockObject)
      {
        // Events that arrive during a burst are dropped, but the burst's remaining passes still
        // pick up the new state.
        if (positionTask != null)
          return; // positioning already pending

        positionTask = Task.Factory.StartNew (() => {
          for (int i = 5; i > 0; i--) {
            Thread.Sleep (100);
            PositionWindow ();
          }
        });

        positionTask.ContinueWith ((task) => {
          // Reading Exception marks a faulted task as observed.
          var exception = task.Exception; // Observe any exceptions
          lock (lockObject)
            positionTask = null;
        });
      }
    }

    private void PositionWindowUnsafe ()
    {
      // WorkArea covers only the primary monitor, minus areas such as the taskbar.
      var workingArea = SystemParameters.WorkArea;
      // The rect's Left/Top and Right/Bottom are the extreme window origins. For example, a
      // 1920x1040 work area, Distance 10 on all sides and a 300x200 window give Right 1610 and
      // Bottom 830, so BottomRight puts the window's edges 10 from the screen edges.
      var rect2 = new Rect (
          workingArea.Left + Distance.Left, 
          workingArea.Top + Distance.Top, 
          workingArea.Width - (Distance.Left + Distance.Right) - AssociatedObject.ActualWidth,
          workingArea.Height - (Distance.Top + Distance.Bottom) - AssociatedObject.ActualHeight);
      PositionInRect (rect2);
    }

    private void PositionWindow ()
    {
      // Called from the thread-pool loop as well; BeginInvoke queues the work without waiting, so
      // the loop's timing is unaffected.
      if (Dispatcher.CheckAccess ()) {
        PositionWindowUnsafe ();
      } else {
        Dispatcher.BeginInvoke ((Action)PositionWindowUnsafe);
      }
    }

    private void PositionInRect (Rect rect2)
    {
      lock (lockObject) {
        // unsubscribe from location changes so doing this doesn't trigger it
        AssociatedObject.LocationChanged -= OnLocationChanged;
        switch (Corner) {
        case Corner.TopLeft:
          AssociatedObject.Left = rect2.Left;
          AssociatedObject.Top = rect2.Top;
          break;
        case Corner.TopRight:
          AssociatedObject.Left = rect2.Right;
          AssociatedObject.Top = rect2.Top;
          break;
        case Corner.BottomRight:
          AssociatedObject.Left = rect2.Right;
          AssociatedObject.Top = rect2.Bottom;
          break;
        case Corner.BottomLeft:
          AssociatedObject.Left = rect2.Left;
          AssociatedObject.Top = rect2.Bottom;
          break;
        }
        AssociatedObject.LocationChanged += OnLocationChanged;
      }
    }

    protected override void OnDetaching ()
    {
      base.OnDetaching();
      // SystemEvents is static and keeps a reference to its handlers until they are removed here.
      SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
      AssociatedObject.LocationChanged -= OnLocationChanged;
      AssociatedObject.Loaded -= OnWindowLoaded;
    }
  }
}
