/*
 * Records one registered startup configure item: its name, sort order, module, description, start
 * mode, sortable type and order, plus an optional namespace and sub type. Three constructors fill
 * it from a plain sortable source, from an extended source that also supplies description and
 * start mode, or from explicit values. The save model gathers such items in a list.
 */
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Core.Configuration;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Types;

namespace PelveTix.Shared.Core.Models.RegisteredStartupConfigureItem;

public class RegisteredStartupConfigureItemModel
{
    /// <summary>
    /// Reads name, sort order and module from the source. A plain source gives no description or
    /// start mode, so these are set to null and None.
    /// </summary>
    public RegisteredStartupConfigureItemModel(IConfigSortable configSortable,
        ConfigSortableType configSortableType,
        ConfigSortableOrder configSortableOrder,
        string? nameSpace = null,
        int? subType = null)
    {
        this.Name = configSortable.GetName();
        this.SortOrder = configSortable.GetSortOrder();
        this.ModuleName = configSortable.GetModuleName();
        this.Description = null;
        this.StartMode = ConfigStartModeType.None;
        this.ConfigSortableType = configSortableType;
        this.ConfigSortableOrder = configSortableOrder;
        this.NameSpace = nameSpace;
        this.SubType = subType;
    }

    /// <summary>
    /// Works like the plain overload but also takes description and start mode from the source.
    /// Which overload runs depends on the argument's compile-time type.
    /// </summary>
    public RegisteredStartupConfigureItemModel(IConfigSortableExtended configSortable,
        ConfigSortableType configSortableType,
        ConfigSortableOrder configSortableOrder,
        string? nameSpace = null,
        int? subType = null)
    {
        this.Name = configSortable.GetName();
        this.SortOrder = configSortable.GetSortOrder();
        this.ModuleName = configSortable.GetModuleName();
        this.Description = configSortable.GetDescription();
        this.StartMode = configSortable.GetStartMode();
        this.ConfigSortableType = configSortableType;
        this.ConfigSortableOrder = configSortableOrder;
        this.NameSpace = nameSpace;
        this.SubType = subType;
    }

    /// <summary>
    /// Takes every value directly, and description and start mode default to null and None as in
    /// the plain overload.
    /// </summary>
    public RegisteredStartupConfigureItemModel(string name,
        double sortOrder,
        string? moduleName,
        ConfigSortableType configSortableType,
        ConfigSortableOrder configSortableOrder,
        string? description = null, ConfigStartModeType startMode = ConfigStartModeType.None,
        string? nameSpace = null, int? subType = null)
    {
        this.Name = name;
        this.SortOrder = sortOrder;
        this.ModuleName = moduleName;
        this.Description = description;
        this.StartMode = startMode;
        this.ConfigSortableType = configSortableType;
        this.ConfigSortableOrder = configSortableOrder;
        this.NameSpace = nameSpace;
        this.SubType = subType;
    }

    /// <summary>
    /// Name through NameSpace have no setter, so only a constructor fixes them. The four properties
    /// below can still change afterwards.
    /// </summary>
    public string Name { get; }
    public double SortOrder { get; }
    public string? ModuleName { get; }
    public string? Description { get; }
    public string? NameSpace { get; }
    public ConfigSortableType ConfigSortableType { get; set; }
    public ConfigSortableOrder ConfigSortableOrder { get; set; }
    public ConfigStartModeType StartMode { get; set; }
    public int? SubType { get; set; }
}

public class RegisteredStartupConfigureSaveModel
{
    public RegisteredStartupConfigureSaveModel()
    {
        // Starts empty so items can be added at once.
        this.Items = new List<RegisteredStartupConfigureItemModel>();
    }

    public List<RegisteredStartupConfigureItemModel> Items { get; set; }
}
