/*
 * Supplies menu layers by returning the MenuLayers list held by the injected
 * ConfigurationItemsContainer as it stands. The list is not sorted here, since Menu orders it by
 * LayerOrder before applying layers.
 */
using System.Collections.Generic;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services.Menu;

namespace PelveTix.Base.Server.Areas.Admin.Code.Services.Menu
{
    public class MenuLayerProvider : IMenuLayerProvider
    {
        private readonly ConfigurationItemsContainer _configurationItemsContainer;

        public MenuLayerProvider(ConfigurationItemsContainer configurationItemsContainer)
        {
            _configurationItemsContainer = configurationItemsContainer;
        }

        public IList<MenuLayerBase> GetLayers()
        {
            return _configurationItemsContainer.MenuLayers;
        }
    }
}
