/*
 * Tells whether a stored timestamp is later than a new one, ignoring anything finer than a second.
 */
namespace PelveTix.Shared.Core.Helpers;

public class EntityHelper
{
    // Return true if storedDate is greater
    public static bool EntityModified(DateTime storedDate, DateTime newDate)
    {
        // Rebuilding both values from year to second drops milliseconds. So 10:00:00.900 against
        // 10:00:00.100 compares equal and returns false.
        DateTime d1 = new DateTime(storedDate.Year, storedDate.Month, storedDate.Day, storedDate.Hour, storedDate.Minute, storedDate.Second);
        DateTime d2 = new DateTime(newDate.Year, newDate.Month, newDate.Day, newDate.Hour, newDate.Minute, newDate.Second);

        return d1 > d2;
    }
}
