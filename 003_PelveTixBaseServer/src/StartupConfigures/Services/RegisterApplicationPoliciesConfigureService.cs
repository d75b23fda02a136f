/*
 * Registers authorization policies through the AddAuthorization options callback, so the body runs
 * when authorization options are built, not when ConfigureService is called. Policies from the
 * selected auth application come first: each is turned into claim requirements by
 * AddRequiredClaimTypeWithValues. Custom policies from the configuration items container follow,
 * each taking its own requirement list as is. Every added name is collected and the total is
 * logged at the end.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Authorization;

using System.Linq;
using System.Reflection;
using System.Collections.Generic;

using PelveTix.Shared.Core.Services;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Shared.Server.StartupConfigures;
using PelveTix.Auth.Contract.ConfigEntities.Applications;

namespace PelveTix.Base.Server.StartupConfigures.Services
{
    public class RegisterApplicationPoliciesConfigureService : IStartupConfigureService, IConfigSortable
    {
        public string GetModuleName() => "Base";
        
        public string GetName() => MethodBase.GetCurrentMethod().DeclaringType.Name;

        public double GetSortOrder() => 2.3;

        public void ConfigureService(StartupConfigureServiceParams startupConfigureServiceParams)
        {
            startupConfigureServiceParams.Services.AddAuthorization(options =>
            {
                ILogger logger = startupConfigureServiceParams.MemoryLogger;
                List<string> registeredPolicys = new List<string>();

                //Add App policies
                foreach (PolicyConfig policy in startupConfigureServiceParams.SelectedAuthApplication.Policies)
                {
                    // A config policy with neither a typed single claim nor a non-empty claim list
                    // is skipped without any log entry.
                    if ((policy.RequiredClaim != null && policy.RequiredClaim.ClaimType != null) || (policy.RequiredClaims != null && policy.RequiredClaims.Any()))
                    {
                        if (!string.IsNullOrEmpty(policy.Name))
                        {
                            options.AddPolicy(policy.Name, builder =>
                            {
                                // AddPolicy runs this builder callback straight away, so the name
                                // is recorded before the final count is logged.
                                registeredPolicys.Add(policy.Name);
                                // A policy may set both the single claim and the list; all
                                // resulting requirements are combined, so a user must meet every
                                // one of them.
                                if (policy.RequiredClaim != null)
                                {
                                    AddRequiredClaimTypeWithValues(builder, policy.RequiredClaim);
                                }

                                if (policy.RequiredClaims != null)
                                {
                                    foreach (PolicyClaimConfig requiredClaim in policy.RequiredClaims)
                                    {
                                        AddRequiredClaimTypeWithValues(builder, requiredClaim);
                                    }
                                }
                            });
                        }
                        else
                        {
                            logger.LogError("Failed to add policy since name is missing!");
                        }
                    }
                }

                //Add Custom policies
                foreach (ICustomPolicy customPolicy in startupConfigureServiceParams.ConfigurationItemsContainer.CustomPolicies)
                {
                    // The custom policy's requirement list replaces the builder's requirements
                    // outright. If a custom policy has the same name as an application policy,
                    // AddPolicy overwrites the earlier entry, but both names are still counted.
                    options.AddPolicy(customPolicy.Name, x => x.Requirements = customPolicy.AuthorizationRequirements);
                    registeredPolicys.Add(customPolicy.Name);
                }

                logger.LogInformation($"Added: {registeredPolicys.Count} policies!");
            });
        }


        /// <summary>
        /// Adds claim requirements for one claim config. An empty or null ClaimType adds nothing.
        /// Example: AllowedValues ["a", "", "b"] and RequiredValues ["c"] give one requirement that
        /// the claim is "a" or "b", plus a separate requirement that a claim with value "c" exists,
        /// so both must hold.
        /// </summary>
        private static void AddRequiredClaimTypeWithValues(AuthorizationPolicyBuilder builder, PolicyClaimConfig requiredClaim)
        {
            if (!string.IsNullOrEmpty(requiredClaim.ClaimType))
            {
                bool valueAdded = false;
                if (requiredClaim.AllowedValues != null && requiredClaim.AllowedValues.Any())
                {
                    // Empty entries are dropped; if every allowed value is empty, this branch adds
                    // no requirement.
                    List<string> claimValues = requiredClaim.AllowedValues.Where(s => !string.IsNullOrEmpty(s)).ToList();
                    if (claimValues.Any())
                    {
                        builder = builder.RequireClaim(requiredClaim.ClaimType, claimValues);
                        valueAdded = true;
                    }
                }

                // Each required value becomes its own requirement, so every listed value must be
                // present, unlike the allowed values, where any one is enough.
                if (requiredClaim.RequiredValues != null && requiredClaim.RequiredValues.Any())
                {
                    foreach (var requiredValue in requiredClaim.RequiredValues)
                    {
                        if (!string.IsNullOrEmpty(requiredValue))
                        {
                            builder = builder.RequireClaim(requiredClaim.ClaimType, requiredValue);
                            valueAdded = true;
                        }
                    }
                }

                if (!valueAdded)
                {
                    // No usable values, so only the claim's presence is required.
                    builder = builder.RequireClaim(requiredClaim.ClaimType);
                }
            }
        }
    }
}
