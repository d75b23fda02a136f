/*
 * Contract for components that supply a list of menu layers.
 */
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu;

public interface IMenuLayerProvider
{
    IList<MenuLayerBase> GetLayers();
}
