/*
 * Collects the values of fields on a type whose declared type is exactly T, skipping null values.
 */
using System.Reflection;

namespace PelveTix.Base.Core.Helpers;

public class ReflectionHelper
{
    public static List<T> GetFieldList<T>(Type classType, BindingFlags bindingFlags)
    {
        var returnData = new List<T>();
        var fields = classType.GetFields(bindingFlags).Where(f => f.FieldType == typeof(T));
        foreach (var field in fields)
        {
            // A null target reads static fields only; an instance field selected by bindingFlags
            // makes GetValue throw.
            var value = field.GetValue(null);
            if (value != null)
            {
                var fieldValue = (T)value;
                returnData.Add(fieldValue);
            }
        }

        return returnData;
    }
}
