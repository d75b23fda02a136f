using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace PelveTix.Shared.Core.Services
{
    /// <summary>
    /// Copies values onto a model only for the properties a GraphQL request asked for, matched by
    /// property name.
    /// </summary>
    public class GraphQlPropertyValidator
    {
        /// <summary>
        /// Matching ignores case, so "userid" matches "UserId". A null argument list or null entry
        /// throws.
        /// </summary>
        public static bool ArgumentsContainsProperty(List<string> arguments, string property)
        {
            return arguments.Any(x => x.ToLower() == property.ToLower());
        }

        /// <summary>
        /// The expression body must be a direct member access such as () =&gt; source.Name;
        /// otherwise the cast yields null and reading Member throws.
        /// </summary>
        public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
        {
            var memberExpression = propertyExpression.Body as MemberExpression;
            return memberExpression.Member.Name;
        }

        /// <summary>
        /// Does nothing when the property was not requested. The model must have a public property
        /// with the same name, and the value must convert to that property's type.
        /// </summary>
        public static void SetPropertyValue<T, M>(Expression<Func<T>> propertyExpression,
            List<string> arguments, ref M model)
        {
            var propertyName = GetPropertyName(propertyExpression);
            if (!ArgumentsContainsProperty(arguments, propertyName)) return;

            var memberExpression = propertyExpression.Body as MemberExpression;
            // Boxing to object lets one compiled lambda read members of any type.
            var expr = Expression.Convert(memberExpression, typeof(object));
            var lambda = Expression.Lambda<Func<object>>(expr);
            var func = lambda.Compile();
            var propertyValue = func();
            var propertyInfo = model.GetType().GetProperty(propertyName);
            // Convert.ChangeType handles cases like int to long, but throws for a null value on a
            // non-nullable value-type property or for types that are not IConvertible.
            var underlyingType = Nullable.GetUnderlyingType(propertyInfo.PropertyType);
            var convertedValue = underlyingType != null && propertyValue == null
                ? null
                : Convert.ChangeType(propertyValue, underlyingType ?? propertyInfo.PropertyType);
            propertyInfo.SetValue(model, convertedValue, null);
        }
    }
}
