// Stand-in for the Extended WPF Toolkit's (Xceed) TimePicker, which is not served: a text box for the time of Value, shown with FormatString.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Xceed.Wpf.Toolkit
{
	/// <summary>
	/// Edits the time of day of Value. Typed text is read on Enter or when focus leaves; text that
	/// is no time puts the last value back.
	/// </summary>
	public class TimePicker : ContentControl
	{
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

		public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register("FormatString", typeof(string), typeof(TimePicker),
			new PropertyMetadata("t", (d, e) => ((TimePicker)d).ShowValue()));

		public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble,
			typeof(RoutedPropertyChangedEventHandler<object>), typeof(TimePicker));

		private readonly TextBox textBox = new TextBox { VerticalContentAlignment = VerticalAlignment.Center };

		public TimePicker()
		{
			textBox.LostKeyboardFocus += (s, e) => ReadText();
			textBox.PreviewKeyDown += OnTextBoxKeyDown;
			Content = textBox;
		}

		public DateTime? Value
		{
			get { return (DateTime?)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public string FormatString
		{
			get { return (string)GetValue(FormatStringProperty); }
			set { SetValue(FormatStringProperty, value); }
		}

		public event RoutedPropertyChangedEventHandler<object> ValueChanged
		{
			add { AddHandler(ValueChangedEvent, value); }
			remove { RemoveHandler(ValueChangedEvent, value); }
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var picker = (TimePicker)d;
			picker.ShowValue();
			picker.RaiseEvent(new RoutedPropertyChangedEventArgs<object>(e.OldValue, e.NewValue, ValueChangedEvent));
		}

		private void ShowValue()
		{
			var value = Value;
			textBox.Text = value.HasValue ? value.Value.ToString(string.IsNullOrEmpty(FormatString) ? "t" : FormatString, CultureInfo.CurrentCulture) : "";
		}

		private void OnTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
			{
				ReadText();
			}
		}

		/// <summary>
		/// Keeps the date of Value (today when empty) and takes the time from the text; empty text
		/// clears Value.
		/// </summary>
		private void ReadText()
		{
			var text = textBox.Text.Trim();
			if (text.Length == 0)
			{
				Value = null;
				return;
			}

			DateTime time;
			if (!DateTime.TryParseExact(text, FormatString ?? "t", CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out time)
				&& !DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out time))
			{
				ShowValue();
				return;
			}

			var date = Value.HasValue ? Value.Value.Date : DateTime.Today;
			Value = date + time.TimeOfDay;
			ShowValue();
		}
	}
}
