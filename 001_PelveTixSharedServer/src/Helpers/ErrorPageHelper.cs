/*
 * Resolves the URLs of the 404, 500 and exception error pages from the routing definitions,
 * falling back to fixed /Admin/Home paths. All three getters follow one pattern: on first use they
 * scan the definitions in descending sort order, take the first non-empty URL of their kind and
 * cache it in a static field.
 */
using System;
using System.Linq;
using PelveTix.Shared.Server.Configuration;

namespace PelveTix.Shared.Server.Helpers
{
    public class ErrorPageHelper
    {
        #region Instance Members

        private readonly ConfigurationItemsContainer _configurationItemsContainer;

        #endregion

        #region Private Fields

        /// <summary>
        /// These caches are static and shared by all instances, so once a value is set, later
        /// instances built with other routing definitions still get the first value for the life of
        /// the process.
        /// </summary>
        private static String _error404Page;
        private static String _error500Page;
        private static String _errorExceptionPage;

        #endregion

        #region "Constructors"

        public ErrorPageHelper(
            ConfigurationItemsContainer configurationItemsContainer)
        {
            _configurationItemsContainer = configurationItemsContainer;
        }

        #endregion

        #region Public Methods
        public String GetError404Page()
        {
            if (String.IsNullOrEmpty(_error404Page))
            {
                // The default is assigned before the scan, so a non-empty value is cached even
                // when no definition has a URL, and the scan runs only once.
                _error404Page = "/Admin/Home/Error404";

                // The highest sort order wins. For example, if definitions with sort orders 1 and
                // 5 both set a 404 URL, the one from 5 is used; a definition without a URL is
                // skipped.
                foreach (var rd in _configurationItemsContainer.RoutingDefinitions.OrderByDescending(x => x.GetSortOrder()))
                {
                    if (!String.IsNullOrEmpty(rd.ErrorPage404Url))
                    {
                        _error404Page = rd.ErrorPage404Url;

                        break;
                    }
                }
            }

            return _error404Page;
        }

        public String GetError500Page()
        {
            if (String.IsNullOrEmpty(_error500Page))
            {
                _error500Page = "/Admin/Home/Error500";

                // Same lookup as for the 404 page, reading ErrorPage500Url instead.
                foreach (var rd in _configurationItemsContainer.RoutingDefinitions.OrderByDescending(x => x.GetSortOrder()))
                {
                    if (!String.IsNullOrEmpty(rd.ErrorPage500Url))
                    {
                        _error500Page = rd.ErrorPage500Url;

                        break;
                    }
                }
            }

            return _error500Page;
        }

        public String GetErrorExceptionPage()
        {
            if (String.IsNullOrEmpty(_errorExceptionPage))
            {
                _errorExceptionPage = "/Admin/Home/ErrorException";

                // Same lookup again, reading ErrorPageExceptionUrl.
                foreach (var rd in _configurationItemsContainer.RoutingDefinitions.OrderByDescending(x => x.GetSortOrder()))
                {
                    if (!String.IsNullOrEmpty(rd.ErrorPageExceptionUrl))
                    {
                        _errorExceptionPage = rd.ErrorPageExceptionUrl;

                        break;
                    }
                }
            }

            return _errorExceptionPage;
        }

        #endregion
    }
}
