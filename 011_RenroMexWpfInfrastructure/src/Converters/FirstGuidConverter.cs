using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace RenroMex.Wpf.Infrastructure.Converters
{
	/// <summary>
	/// Lets a single-choice list edit a list of ids, such as an alert's receivers: the first id is
	/// shown as the choice, and a chosen id goes back as a list that holds only it. A cleared choice
	/// leaves the list as it is.
	/// </summary>
	public class FirstGuidConverter : BaseConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var guids = value as IEnumerable<Guid>;
			return guids == null ? null : (object)guids.FirstOrDefault();
		}

		public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is Guid))
				return Binding.DoNothing;
			return new ObservableCollection<Guid> { (Guid)value };
		}
	}
}
