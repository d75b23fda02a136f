/*
 * Builds the list of users an admin can log in as for a tenant, and performs that login. Injected
 * IImpersonateFilter instances work at three points: all of them narrow the active-user list in
 * execution order, the one with the highest order formats each candidate's display string, and all
 * of them run a hook after a successful login. With no filters, users pass through unfiltered and
 * a base filter formats the display string. Candidates are returned sorted by DisplayName.
 */
using Azure.Core;
using Microsoft.AspNetCore.Http;
using PelveTix.Auth.Contract.Models;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Server.Helpers;
using PelveTix.Shared.Server.Services;

namespace PelveTix.Base.Server.Areas.Admin.WebAppServices
{
    public class ImpersonateWebAppService
    {
        // PRIVATE

        private readonly IAccountWebAppService _accountWebAppService;
        private readonly IAuthWebAppService _authWebAppService;
        /// <summary>
        /// Injected filters; each helper checks for null or empty before using them and falls back
        /// to default behaviour.
        /// </summary>
        private IEnumerable<IImpersonateFilter> _impersonateFilters;

        public ImpersonateWebAppService(IAccountWebAppService accountWebAppService, IAuthWebAppService authWebAppService, IEnumerable<IImpersonateFilter> impersonateFilters)
        {
            _accountWebAppService = accountWebAppService;
            _authWebAppService = authWebAppService;
            _impersonateFilters = impersonateFilters;
        }

        // PUBLIC

        public IEnumerable<ImpersonateCandidateModel> GetCandidates(HttpContext context, string tenantId)
        {
            var candidates = new List<ImpersonateCandidateModel>();

            // If any step throws, the loop stops, and the candidates added so far are still sorted
            // and returned.
            try
            {
                var availableUserCustomFields = _accountWebAppService.GetUserCustomFields(tenantId);
                var activeUsers = _accountWebAppService.GetAllActiveUsers(tenantId);
                // Each filter receives the previous filter's output, so the list can only be
                // shaped in sequence.
                activeUsers = Filter(context, activeUsers, availableUserCustomFields);

                foreach (var user in activeUsers)
                {
                    // The same custom-field list is passed to every user's formatting call, so the
                    // fields are fetched once per request.
                    var displayOutputString = GetImpersonateDisplayOutputString(user, availableUserCustomFields);

                    var candidate = new ImpersonateCandidateModel
                    {
                        UserId = user.UserId,
                        FirstName = user.FirstName,
                        LastName = user.LastName,
                        DisplayName = user.DisplayName,
                        DisplayOutputString = displayOutputString
                    };

                    candidates.Add(candidate);
                }
            }
            catch (Exception e)
            {
                var msg = e.Message;
            }

            // Sorting happens after the try block, so partial results are ordered too.
            candidates = candidates.OrderBy(x => x.DisplayName).ToList();

            return candidates;
        }

        public bool LoginByUserId(string userId, HttpContext httpContext)
        {
            // Filter hooks and cookie handling run only when the auth service reports StatusOk;
            // otherwise false is returned and nothing else changes.
            var status = _authWebAppService.LoginByUserId(userId, httpContext);
            if (status.StatusOk)
            {
                // When the AD auto-login cookie is in use, it is marked as prevented before the
                // filter hooks run.
                if (httpContext.IsAuthADAutoLoginCookieInUse())
                {
                    httpContext.SetAuthADAutoLoginCookieInUsePrevent();
                }

                AfterSuccessLogin(userId, httpContext);
                return true;
            }

            return false;
        }

        // HELPERS

        private string GetImpersonateDisplayOutputString(AuthSharedUserBaseModel user, IEnumerable<AuthCustomFieldModel> availableUserCustomFields)
        {
            // Only one filter formats the string, even when several are registered; the others are
            // ignored here.
            if (_impersonateFilters != null && _impersonateFilters.Count() > 0)
            {
                // Apply the one with highest order
                var filterWithHighestOrder = _impersonateFilters.ToList().GetItemInHighestOrder<IImpersonateFilter>();
                var impersonateDisplayOutputString = filterWithHighestOrder.GetImpersonateDisplayOutputString(user, availableUserCustomFields);
                return impersonateDisplayOutputString;
            };

            // Use default
            var impersonateBaseFilter = new PelveTix.Base.Server.Code.Impersonate.ImpersonateBaseFilter();
            return impersonateBaseFilter.GetImpersonateDisplayOutputString(user, availableUserCustomFields);
        }   

        /// <summary>
        /// Each filter gets the request context, the current principal, the list produced so far
        /// and the custom fields, and its return value replaces the list. For example, with filters
        /// A then B, B only sees the users A kept. With no filters, the input list is returned
        /// unchanged.
        /// </summary>
        private List<AuthSharedUserBaseModel> Filter(HttpContext context, List<AuthSharedUserBaseModel> users, List<AuthCustomFieldModel> availableUserCustomFields)
        {
            if (_impersonateFilters != null && _impersonateFilters.Count() > 0)
            {
                // Apply in execution order
                var filtersInOrder = _impersonateFilters.ToList().GetItemsInExecutionOrder<IImpersonateFilter>();
                foreach (var filter in filtersInOrder)
                {
                    users = filter.Filter(new ImpersonateFilterParams()
                    {
                        Context = context,
                        User = context.User,
                        ActiveUsers = users,
                        AvailableUserCustomFields = availableUserCustomFields
                    });
                }
            }

            return users;
        }

        /// <summary>
        /// Every registered filter gets the hook, in the same execution order used for filtering.
        /// </summary>
        private void AfterSuccessLogin(string userId, HttpContext httpContext)
        {
            if (_impersonateFilters != null && _impersonateFilters.Count() > 0)
            {
                // Apply in execution order
                var filtersInOrder = _impersonateFilters.ToList().GetItemsInExecutionOrder<IImpersonateFilter>();
                foreach (var filter in filtersInOrder)
                {
                    filter.AfterSuccessLogin(userId, httpContext);
                }
            }
        }

    }
}
