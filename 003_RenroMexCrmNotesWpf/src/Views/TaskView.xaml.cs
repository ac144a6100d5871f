/*
 * Code-behind for a task form that hides fields listed in a setting, refreshes the time picker
 * format whenever a content-change message arrives, and turns back any reset of the picker to the
 * default DateTime.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GalaSoft.MvvmLight.Messaging;
using RenroMex.Wpf.Infrastructure.Messaging;
using RenroMex.Wpf.Infrastructure.Ui;

using System.Windows.Threading;
using RenroMex.Wpf.Infrastructure.Caching;
using GalaSoft.MvvmLight;

#region

#endregion

namespace RenroMex.Crm.Notes.Wpf.Views
{
	/// <remarks>
	/// The default WPF constructor takes no arguments, so that containers will be able to find a component in XAML without any configuration.
	/// </remarks>
	public partial class TaskView : UserControl
	{
	    /// <summary>
	    /// Last accepted picker value; it begins at the default, so a reset before any real value
	    /// leaves the default in place.
	    /// </summary>
	    private System.DateTime oldTimePickerValue = new DateTime();
        public TaskView()
		{
		    InitializeComponent();

            VisibilityHelper.HideFieldsPermanentlyBySetting(LayoutRoot, "RenroMex.Crm.Entity.Task.HiddenFields", true, false);
            Messenger.Default.Register<ContentChangedMessage>(this, (msg) =>
                {
                    // A blank or whitespace-only format setting falls back to "h:mm tt", which
                    // shows times such as 3:05 PM.
                    this.timePicker.FormatString = !string.IsNullOrWhiteSpace(ApplicationState.Instance.FindContent("RenroMex.Common.TimePicker.FormatString")) ? ApplicationState.Instance.FindContent("RenroMex.Common.TimePicker.FormatString") : "h:mm tt";
                });
		}
        void TimePicker_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A value equal to default(DateTime), 0001-01-01 00:00, is replaced by the stored
            // value, and the record step below is skipped.
            if (this.timePicker.Value.Equals(new DateTime()))
            {
                this.timePicker.Value = oldTimePickerValue;
                return;
            }
            if (this.timePicker.Value != null) oldTimePickerValue = (DateTime)this.timePicker.Value;
        }
	}
}
