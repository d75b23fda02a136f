/*
 * Builds GraphQL query and mutation text for the auth service as plain strings. The sync queries
 * fill positional templates with string.Format, where doubled braces become literal GraphQL
 * braces. Their tenant and custom field ids are joined straight into the text. The user lookup and
 * validation queries use interpolated verbatim strings and first escape backslashes and double
 * quotes in their inputs. The role entity mutation instead declares a variable and carries no data
 * in its text.
 */
using Microsoft.EntityFrameworkCore.Internal;
using System;
using System.Collections.Generic;
using System.Globalization;

// ReSharper disable once CheckNamespace
namespace PelveTix.Base.Server.Code.Syncing.Auth
{
    public class GraphQLAuthQueries
    {
        public static string GetUsersQuery(List<string> tenantIds, List<string> customFieldIds,
            DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            const string queryTemplate = @"{{
                users_sync(tenantIds: {0}, customFieldIds: [{1}], modifiedUtcDate: ""{2}"",
                    deletedFilter: IncludeDeleted, take: {3}, skip: {4}) {{
                        userId
                        displayName
                        modifiedUtc
                        deletedUtc
                        detail {{
                            firstName
                            lastName
                        }}
                        roles {{
                            roleId
                            name
                            isEntityRole
                            roleEntities {{
                                entityId
                                name
                            }}
                        }}
                        tenants {{
                            tenantId
                            name
                            createdUtc
                            modifiedUtc
                        }}
                        groups {{
                            groupId
                            name
                            createdUtc
                            modifiedUtc
                            tenantId
                        }}
                        customFieldValues {{
                            customFieldId
                            value
                            tenantId
                       }}
                    }}
                }}
            ";
            // Joins ids with a quoted separator and wraps the result in quotes; inside the
            // template's brackets, ids a and b become ["a", "b"].
            string customFieldIdsStr = "\"" + customFieldIds.Join("\", \"") + "\"";
            var tenantIdsStr = GetTenantIdsGraphQlParameterString(tenantIds);
            // The date is formatted with the invariant culture's default DateTime format, so the
            // text the service receives does not depend on the server culture.
            var query = string.Format(CultureInfo.InvariantCulture, queryTemplate, tenantIdsStr, customFieldIdsStr, fromModifiedUtc, take, skip);
            return query;
        }

        public static string GetTenantsQuery(List<string> tenantIds, DateTime fromModifiedUtc, int take = 2000,
            int skip = 0)
        {
            // Same filters as the user query minus custom fields: tenants changed since the date,
            // deleted ones included, paged by take and skip.
            const string queryTemplate = @"{{
                    tenants_sync (tenantIds: {0}, modifiedUtcDate: ""{1}"", deletedFilter: IncludeDeleted, take: {2}, skip: {3}) 
                    {{ 
                        tenantId
                        name
                        createdUtc
                        modifiedUtc
                        deletedUtc
                    }}
                }}";
            var tenantIdsStr = GetTenantIdsGraphQlParameterString(tenantIds);
            var query = string.Format(CultureInfo.InvariantCulture, queryTemplate, tenantIdsStr, fromModifiedUtc, take, skip);
            return query;
        }

        public static string GetGroupsQuery(List<string> tenantIds, List<string> customFieldIds,
            DateTime fromModifiedUtc, int take = 2000, int skip = 0)
        {
            // Group query also takes custom field ids so each group's values for those fields come
            // back.
            const string queryTemplate = @"{{
                    groups_sync (tenantIds: {0}, customFieldIds: [{1}], modifiedUtcDate: ""{2}"", deletedFilter: IncludeDeleted, take: {3}, skip: {4}) 
                    {{ 
                        groupId
                        tenantId
                        name
                        createdUtc
                        modifiedUtc
                        deletedUtc
                        customFieldValues {{
                            customFieldId
                            value
                            tenantId
                        }}
                    }}
                }}";
            var customFieldIdsStr = "\"" + customFieldIds.Join("\", \"") + "\"";
            var tenantIdsStr = GetTenantIdsGraphQlParameterString(tenantIds);
            var query = string.Format(CultureInfo.InvariantCulture, queryTemplate, tenantIdsStr, customFieldIdsStr, fromModifiedUtc, take, skip);
            return query;
        }

        public static string GetApplicationsQuery(List<string> tenantIds)
        {
            const string queryTemplate = @"{{
                    applications_sync(tenantIds: {0}) {{
                        applicationId
                        name
                        systemUrl
                        tenantId
                        roles {{
                            roleId
                            name
                        }}
                    }}
                }}";
            var tenantIdsStr = GetTenantIdsGraphQlParameterString(tenantIds);
            // No culture is given here, but the only argument is already a string, so culture
            // cannot change the result.
            var query = string.Format(queryTemplate, tenantIdsStr);
            return query;
        }

        /// <summary>
        /// Declares a $roleEntities list variable, so the caller must send the entity data in the
        /// request's variables rather than in this text.
        /// </summary>
        public static string PostRoleEntities()
        {
            var query = @"
                    mutation HandleRoleEntities($roleEntities: [RoleEntityAddUpdateType]!){
                      handleRoleEntities(roleEntities: $roleEntities)
                    }";
            return query;
        }

        /// <summary>
        /// Inputs are escaped before interpolation so a quote or backslash in them cannot end the
        /// GraphQL string literal early; tenantId selects which tenant's custom field values are
        /// returned.
        /// </summary>
        public static string GetUserInfoWithRolesQueryByUserName(string clientId, string userName, string tenantId)
        {
            clientId = EscapeGraphQlString(clientId);
            userName = EscapeGraphQlString(userName);
            tenantId = EscapeGraphQlString(tenantId);
            var queryTemplate = $@"{{
	userByUserName(clientId: ""{clientId}"" userName: ""{userName}"")
  {{
    userId 
    displayName
    accounts 
    {{
      accountId
      username
      userClaims 
      {{ 
        type 
        value
      }}
    }}
    detail 
    {{
      firstName
      lastName
    }}
    roles
    {{
      roleId
      name
    }}
    roleClaims 
    {{
      type 
      value
    }}
    customFieldsWithValue(tenantId: ""{tenantId}"")
    {{
      customFieldId
      customFieldValueId
      customFieldEntityId
      customFieldEntityName      
      title
      tabName
      dataType
      intValue
      boolValue 
      stringValue
      decimalValue 
      dateTimeValue 
      timeSpanValue 
      optionFieldsJson
      optionValuesJson
    }}
  }}
}}
";
            return queryTemplate;
        }

        /// <summary>
        /// Same lookup as the query above but without detail and custom fields, so it needs no
        /// tenant id.
        /// </summary>
        public static string GetUserClaimsQueryByUserName(string clientId, string userName)
        {
            clientId = EscapeGraphQlString(clientId);
            userName = EscapeGraphQlString(userName);
            var queryTemplate = $@"{{
	userByUserName(clientId: ""{clientId}"" userName: ""{userName}"")
  {{
    userId 
    displayName
    accounts 
    {{
      accountId
      username
      userClaims 
      {{ 
        type 
        value
      }}
    }}
    roles
    {{
      roleId
      name
    }}
    roleClaims 
    {{
      type 
      value
    }}
  }}
}}
";
            return queryTemplate;
        }

        /// <summary>
        /// The password is placed in the mutation text as an escaped string literal; the missing
        /// comma after clientId is valid because GraphQL treats commas as insignificant.
        /// </summary>
        public static string ValidateUserQuery(string clientId, string userName, string password)
        {
            clientId = EscapeGraphQlString(clientId);
            userName = EscapeGraphQlString(userName);
            password = EscapeGraphQlString(password);
            return $@"mutation 
{{
  validateUser (clientId: ""{clientId}"" userName: ""{userName}"", password: ""{password}"")
}}
            ";
        }

        /// <summary>
        /// Renders the ids as a GraphQL list of strings: t1 and t2 give ["t1","t2"].
        /// </summary>
        private static string GetTenantIdsGraphQlParameterString(List<string> tenantIds)
        {
            var tenantIdsStr = "[\"" + tenantIds.Join("\",\"") + "\"]";
            return tenantIdsStr;
        }

        private static string EscapeGraphQlString(string value)
        {
            // Backslashes are doubled before quotes are escaped, otherwise the backslashes added
            // for quotes would be doubled too; a"b\c becomes a\"b\\c. Null stays null.
            return value?.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
