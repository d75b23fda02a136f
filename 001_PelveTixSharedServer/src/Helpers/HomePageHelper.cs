/*
 * Resolves the start page URL: the first non-empty StartPageUrl among the routing definitions,
 * taken in descending sort order, or "~/Admin/Home" when no definition sets one. The result is
 * cached in a static field on the first call.
 */
using System;
using Microsoft.AspNetCore.Http;
using System.Linq;
using PelveTix.Shared.Server.Configuration;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Shared.Server.Helpers
{
    public class HomePageHelper
    {
        #region Instance Members

        private readonly ConfigurationItemsContainer _configurationItemsContainer;

        #endregion

        #region Private Fields

        /// <summary>
        /// Static, so the first resolved start page is shared by every instance and is never
        /// recomputed, even if another instance has different definitions.
        /// </summary>
        private static String _startPage;

        #endregion

        #region "Constructors"

        /// <summary>
        /// Only the configuration container is stored; the other two arguments are accepted but not
        /// kept.
        /// </summary>
        public HomePageHelper(
            ConfigurationItemsContainer configurationItemsContainer,
            IHttpContextAccessor httpContextAccessor,
            IContextSettingUpdateService contextSettingUpdateService)
        {
            _configurationItemsContainer = configurationItemsContainer;
        }

        #endregion

        #region Public Methods
        public String GetStartPage()
        {
            if (String.IsNullOrEmpty(_startPage))
            {
                _startPage = "~/Admin/Home";

                // The highest sort order wins; for example, of sort orders 2 and 7 that both set a
                // URL, 7 is used.
                foreach (var rd in _configurationItemsContainer.RoutingDefinitions.OrderByDescending(x => x.GetSortOrder()))
                {
                    if (!String.IsNullOrEmpty(rd.StartPageUrl))
                    {
                        _startPage = rd.StartPageUrl;

                        break;
                    }
                }
            }

            return _startPage;
        }
        #endregion

    }
}
