/*
 * Describes a named, ordered list of startup class names. An add model takes input and validation,
 * and an info model adds tenant and timestamps. A connection model links an info model to an
 * entity through a connection id. Items carry a class name and a double sort order, and info items
 * add an integer id and timestamps. Both executor shapes carry a ConfigSortableType.
 */
using PelveTix.Shared.Core.Helpers;

namespace PelveTix.Shared.Core.Models.CustomExecutor;

public class AddCustomStartupExecutorModel : BaseCustomStartupExecutorModel, ICustomStartupExecutorValidationModel
{
}

public class BaseCustomStartupExecutorModel
{
    public BaseCustomStartupExecutorModel()
    {
        Items = [];
    }
    public string CustomStartupExecutorId { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }
    public ConfigSortableType ConfigSortableType { get; set; }

    public List<BaseCustomStartupExecutorItemModel> Items { get; set; }
}

public class BaseCustomStartupExecutorItemModel
{
    public string StartupClassName { get; set; }
    /// <summary>
    /// A double sort order allows a value between two others, such as 1.5 between 1 and 2, without
    /// renumbering the rest.
    /// </summary>
    public double SortOrder { get; set; }
}

public class CustomStartupExecutorInfoModel
{
    public CustomStartupExecutorInfoModel()
    {

        Items = [];
    }
    public string CustomStartupExecutorId { get; set; }
    public string Name { get; set; }
    public string? Description { get; set; }

    public string? TenantId { get; set; }
    public ConfigSortableType ConfigSortableType { get; set; }

    public List<CustomStartupExecutorItemModel> Items { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

public class CustomStartupExecutorItemModel
{
    public int Id { get; set; }
    public string StartupClassName { get; set; }
    public double SortOrder { get; set; }
    public DateTime CreatedUtc { get; set; }
    public DateTime ModifiedUtc { get; set; }
}

// this is the model to connect the existing startup executor, with an existing entity with custom fields, example: Organization
public class CustomStartupExecutorConnectionModel
{
    public CustomStartupExecutorConnectionModel()
    {
        // Executor starts as an empty info model rather than null.
        Executor = new();
    }
    public int ConnectionId { get; set; }
    public CustomStartupExecutorInfoModel Executor { get; set; }
}
