/*
 * Maps a user id to that user's name through ApplicationState.Users. It returns null for a null
 * value, for text that is not a Guid, or for an id with no user found.
 */
using System;
using System.Globalization;
using RenroMex.Kernel.Account;
using Zalsania.Kernel.Extensions;

namespace RenroMex.Wpf.Infrastructure.Converters
{
    public class UserGuidIdToNameConverter : BaseConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;

            Guid userId;
            // The value's string form is parsed, so both Guid instances and Guid strings are
            // accepted.
            if (!Guid.TryParse(value.ToString(), out userId))
                return null;

            UserBase user = ApplicationState.Users.SafeGetValue(userId);
            if (user != null)
                return user.Name;

            return null;
        }

        public override object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
