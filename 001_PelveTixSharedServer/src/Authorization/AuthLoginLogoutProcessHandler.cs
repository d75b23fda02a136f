/*
 * Runs three ordered chains of pluggable behaviours around authentication: pre-sign-in, login and
 * logout. Each Process method wraps the HTTP context, the claims principal and the injected
 * service provider in a new parameter object of the matching type. It then passes that one
 * instance to every registered behaviour of that kind in ascending SortOrder, so a later behaviour
 * sees any property a former one changed. The handler itself keeps nothing between calls apart
 * from the behaviour lists and the service provider.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Shared.Server.Authorization
{
    public class AuthLoginLogoutProcessHandler : IAuthLoginLogoutProcessHandler
    {
        private readonly IEnumerable<IAuthPreSignInBehaviour> _authPreSignInBehaviours;
        private readonly IEnumerable<IAuthLoginBehaviour> _authLoginBehaviours;
        private readonly IEnumerable<IAuthLogoutBehaviour> _authLogoutBehaviours;
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// The behaviour lists are stored as given and re-sorted on every call, so a lazily
        /// evaluated sequence is enumerated once per Process call.
        /// </summary>
        public AuthLoginLogoutProcessHandler(IEnumerable<IAuthPreSignInBehaviour> authPreSignInBehaviours, IEnumerable<IAuthLoginBehaviour> authLoginBehaviours, IEnumerable<IAuthLogoutBehaviour> authLogoutBehaviours, IServiceProvider serviceProvider)
        {
            _authPreSignInBehaviours = authPreSignInBehaviours;
            _authLoginBehaviours = authLoginBehaviours;
            _authLogoutBehaviours = authLogoutBehaviours;
            _serviceProvider = serviceProvider;
        }

        public void ProcessPreSignIn(HttpContext context, ClaimsPrincipal claimsPrincipal)
        {
            var ps = new AuthPreSignInParams
            {
                Context = context,
                ClaimsPrincipal = claimsPrincipal,
                ServiceProvider = _serviceProvider
            };

            // A null list skips the chain silently; an empty list does the same.
            if (_authPreSignInBehaviours != null)
            {
                // OrderBy is a stable sort, so behaviours with equal SortOrder keep their
                // registration order; for example SortOrder values 2.5, 1, 1 run as the first 1,
                // the second 1, then 2.5. An exception from one behaviour stops the rest and
                // reaches the caller.
                foreach (var behaviour in _authPreSignInBehaviours.OrderBy(x => x.SortOrder).AsEnumerable())
                {
                    behaviour.Process(ps);
                }
            }
        }

        public void ProcessLogin(HttpContext context, ClaimsPrincipal claimsPrincipal)
        {
            var ps = new AuthLoginParams
            {
                Context = context,
                ClaimsPrincipal = claimsPrincipal,
                ServiceProvider = _serviceProvider
            };

            if (_authLoginBehaviours != null)
            {
                foreach (var behaviour in _authLoginBehaviours.OrderBy(x => x.SortOrder).AsEnumerable())
                {
                    behaviour.Process(ps);
                }
            }
        }


        public void ProcessLogout(HttpContext context, ClaimsPrincipal claimsPrincipal)
        {
            var ps = new AuthLogoutParams
            {
                Context = context,
                ClaimsPrincipal = claimsPrincipal,
                ServiceProvider = _serviceProvider
            };

            if (_authLogoutBehaviours != null)
            {
                foreach (var behaviour in _authLogoutBehaviours.OrderBy(x => x.SortOrder).AsEnumerable())
                {
                    behaviour.Process(ps);
                }
            }
        }
    }
}
