/*
 * Supplies the current time and date in UTC; Today is midnight UTC, not local.
 */
namespace PelveTix.Shared.Core.Helpers.DateTimeProvider
{
    public class UtcDateTimeProvider: IDateTimeProvider
    {
        public DateTime Now()
        {
            return DateTime.UtcNow;
        }

        public DateTime Today()
        {
            return DateTime.UtcNow.Date;
        }
    }
}
