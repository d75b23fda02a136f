using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Helpers;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class ConfigSortableHelperTests
{
    private record Item(string Name, double Order) : IConfigSortable
    {
        public string GetModuleName() => "Test";
        public string GetName() => Name;
        public double GetSortOrder() => Order;
    }

    /// <summary>
    /// a1 and a2 share order 1, with a1 first in the input, so a stable sort must keep a1 ahead of
    /// a2.
    /// </summary>
    private static readonly List<Item> Items = [new("b", 2), new("a1", 1), new("c", 3), new("a2", 1)];

    [Fact]
    public void ExecutionOrder_IsAscendingAndStable_DescendingMirrors_HighestIsLastOfAscending()
    {
        Assert.Equal(new[] { "a1", "a2", "b", "c" }, Items.GetItemsInExecutionOrder().Select(x => x.Name));
        // Descending reverses the orders but keeps ties in input order. It is not a plain reverse
        // of ascending, which would give a2 before a1.
        Assert.Equal(new[] { "c", "b", "a1", "a2" }, Items.GetItemsInDescendingOrder().Select(x => x.Name));
        Assert.Equal("c", Items.GetItemsInExecutionOrder().GetItemInHighestOrder().Name);
        // A null list gives null, not an empty sequence.
        Assert.Null(((List<Item>)null!).GetItemsInExecutionOrder());
    }

    [Fact]
    public void ExecutionOrder_RejectsTypesThatAreNotSortable()
    {
        // Items that are not IConfigSortable raise a plain Exception. Assert.Throws needs that
        // exact type.
        Assert.Throws<Exception>(() => new List<string> { "x" }.GetItemsInExecutionOrder());
    }

    [Fact]
    public void SortableOrderByType_MapsEveryKind_AliasesAsTheirKind()
    {
        Assert.Equal(ConfigSortableOrder.HighestOrderWithMerge, SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.AppConfigDefinition));
        Assert.Equal(ConfigSortableOrder.Descending, SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.FileTransformationExecutor));
        Assert.Equal(ConfigSortableOrder.Ascending, SharedConfigSortableHelper.GetSortableOrderByType(ConfigSortableType.DatabaseConfigure));
        // Every enum value must map to a defined order, so a new kind without a mapping fails
        // here.
        foreach (var type in Enum.GetValues<ConfigSortableType>())
        {
            Assert.NotEqual(ConfigSortableOrder.Undefined, SharedConfigSortableHelper.GetSortableOrderByType(type));
        }
    }
}
