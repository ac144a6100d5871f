/*
 * Adjusts DateTime values, plain or nullable, before JSON serialization; only the MinValue and
 * MaxValue sentinels of non-UTC kind are changed.
 */
namespace RenroMex.Kernel.Extensions
{
    using System;

    public static class DateTimeHelper
    {
        #region Public Methods and Operators

        public static DateTime PreparedForJson(this DateTime dateTime)
        {
            if (dateTime.Kind == DateTimeKind.Utc)
            {
                return dateTime;
            }
            // For a Local or Unspecified MinValue or MaxValue, the round trip through UTC returns
            // a value of Kind Local; every other value comes back untouched.
            if (dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
            {
                return dateTime.ToUniversalTime().ToLocalTime();
            }
            return dateTime;
        }


        public static DateTime? PreparedForJson(this DateTime? dateTimeNullable)
        {
            if (dateTimeNullable.HasValue)
            {
                // A null input stays null.
                return dateTimeNullable.Value.PreparedForJson();
            }
            return null;
        }

        #endregion
    }
}
