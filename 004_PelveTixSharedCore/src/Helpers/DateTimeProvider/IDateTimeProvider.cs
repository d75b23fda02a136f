/*
 * Supplies the current time and today's date through an interface instead of reading DateTime
 * directly.
 */
using System;

namespace PelveTix.Shared.Core.Helpers.DateTimeProvider
{
    public interface IDateTimeProvider
    {
        DateTime Now();
        DateTime Today();
    }
}
