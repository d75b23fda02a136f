using PelveTix.Shared.Core.Data;
using PelveTix.Shared.Core.Helpers.Validation.Rules;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class ValidationRuleTests
{
    /// <summary>
    /// The rules are set straight into the base list. This validator adds no behaviour of its own.
    /// </summary>
    private class EditValidator : RuleValidator
    {
        public EditValidator(params IValidationRule[] rules) => _rules = rules.ToList();
    }

    /// <summary>
    /// The stored time has 900 ms, so the second-level comparison has a fraction to ignore.
    /// </summary>
    private static readonly DateTime Stored = new(2024, 5, 1, 10, 0, 30, 900);

    [Fact]
    public void EditRule_ReportsMissingThenDeletedThenModified_OneErrorEach()
    {
        var deleted = new BaseEntity("T1") { ModifiedUtc = Stored, DeletedUtc = Stored };
        var current = new BaseEntity("T1") { ModifiedUtc = Stored };

        // A null entity gives the not-found text.
        Assert.Equal(new[] { "Entity could not be found, or it might have been deleted" }, new EditValidator(new BaseEntityEditRule(null!, Stored)).Run());
        // Deleted wins over modified, even when the stored date is newer.
        Assert.Equal(new[] { "Entity has been deleted" }, new EditValidator(new BaseEntityEditRule(deleted, Stored.AddHours(-1))).Run());
        // A stored date one second older than ModifiedUtc counts as modified.
        Assert.Equal(new[] { "Entity has been modified" }, new EditValidator(new BaseEntityEditRule(current, Stored.AddSeconds(-1))).Run());
    }

    [Fact]
    public void EditRule_IgnoresSubSecondDifferences_AndRulesShareOneErrorList()
    {
        var current = new BaseEntity("T1") { ModifiedUtc = Stored };
        var validator = new EditValidator(
            new BaseEntityEditRule(current, Stored.AddMilliseconds(-800)),
            new BaseEntityEditRule(null!, Stored, notFoundErrorText: "gone"),
            new BaseEntityEditRule(null!, Stored, notFoundErrorText: "again"));

        var errors = validator.Run();

        // All rules append to one shared list, in rule order.
        Assert.Equal(new[] { "gone", "again" }, errors);
        // Errors are joined with ", ".
        Assert.Equal("gone, again", RuleValidator.ConvertErrorsToString(errors));
    }
}
