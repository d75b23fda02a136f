using PelveTix.Auth.Contract.ConfigEntities;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions.AppConfigs;
using PelveTix.Shared.Core.Definitions;
using PelveTix.Shared.Core.Helpers;
using PelveTix.Shared.Core.Services;

namespace PelveTix.Base.Core.Definitions.Master;

/// <summary>
/// Builds one ApplicationConfig from all registered definitions. The leading definition gives the
/// name, id, prefix and scope, and activities from other definitions are renamed to its prefix.
/// </summary>
public class AppConfigDefinitionsMaster : IAppConfigDefinitionMaster
{
    /// <summary>
    /// Holds the application, is the master definitions to hold all messages for multiple application definition files
    /// The Applications, ApplicationClients, CustomFieldEntityDefinitions, Activities and Roles lists from this instance
    /// will be filled from other defintion files
    /// </summary>
    private readonly ApplicationConfig _application = new();

    /// <summary>
    /// Holds the original Activities from the Definition files, so that if the finish name is changed by the highest IApplicationDefinition, use this list to search for Activities
    /// Don't change these objects
    /// </summary>
    private readonly List<ActivityConfig> _allActivitesFromFiles = [];

    /// <summary>
    /// Holds the original Roles from the Definition files, so that if the finish name is changed by the highest IApplicationDefinition, use this list to search for Roles
    /// Don't change these objects
    /// </summary>
    private readonly List<RoleConfig> _allRolesFromFiles = [];

    /// <summary>
    /// Hold information about renamed Activites, since the finish name is changed by the highest IApplicationDefinition. This is a dictionary of oldActivityId/newActivityId
    /// </summary>
    private readonly Dictionary<string, string> _renamedActivityIds = new();

    /// <summary>
    /// Holds all sorted IApplicationDefinitions from Auth and own Definitions files. These defintions files should be code generated in each project
    /// </summary>
    private readonly List<IAppConfigDefinition> _appConfigDefinitions = [];

    /// <summary>
    /// Use this to add IApplicationConfigDefinitions that defines the different application messages, e.g Roles, Services, Activites, ApplicationClients, CustomFieldEntityDefinitions...
    /// To add Activitites, Roles and ApplicationClients, use the IApplicationDefinition class.And for CustomFieldEntityConfigDefinitions, use ICustomFieldsDefinition
    /// </summary>
    /// <param name="appConfigDefinition"></param>
    public void AddAppConfigDefintion(IAppConfigDefinition appConfigDefinition)
    {
        _appConfigDefinitions.Add(appConfigDefinition);
    }

    /// <summary>
    /// Use this to add IApplicationConfigDefinitions that defines the different application messages, e.g Roles, Services, Activites, ApplicationClients, CustomFieldEntityDefinitions...
    /// To add Activitites, Roles and ApplicationClients, use the IApplicationDefinition class.And for CustomFieldEntityConfigDefinitions, use ICustomFieldsDefinition
    /// </summary>
    /// <param name="appConfigDefinitions"></param>
    public void AddAppConfigDefintions(IEnumerable<IAppConfigDefinition> appConfigDefinitions)
    {
        _appConfigDefinitions.AddRange(appConfigDefinitions);
    }

    /// <summary>
    /// Creates the application defintion by merging all IApplicationDefinitions
    /// </summary>
    public void Merge()
    {
        // With no definitions, the application keeps its default empty values and nothing is
        // renamed.
        if (_appConfigDefinitions != null && _appConfigDefinitions.Count > 0)
        {
            // The leading definition is picked by execution order and then highest order. The
            // merge loop below uses plain GetSortOrder, so the two orderings can differ.
            var highestApplicationDefinition = SharedConfigSortableHelper.GetItemInHighestOrder(SharedConfigSortableHelper.GetItemsInExecutionOrder(_appConfigDefinitions).ToList()).GetApplication();
            // Takes the part of ApplicationId before the first underscore. An id with no
            // underscore is used whole.
            var orgShortName = highestApplicationDefinition.ApplicationId.Split("_")[0];
            var orgPrefixName = highestApplicationDefinition.PrefixName;

            _application.Name = highestApplicationDefinition.Name;
            _application.ApplicationId = highestApplicationDefinition.ApplicationId;
            _application.PrefixName = highestApplicationDefinition.PrefixName;
			_application.Scope = highestApplicationDefinition.Scope;
            _application.ScopeDescription = highestApplicationDefinition.ScopeDescription;

			// Items are merged from lowest to highest sort order. Removal lists only see items
			// that were added by earlier or same-order definitions.
			foreach (var applicationDefinition in _appConfigDefinitions.OrderBy(a => a.GetSortOrder()).ToList())
            {
                var application = applicationDefinition.GetApplication();

                _application.CustomFieldEntityDefinitions.AddRange(application.CustomFieldEntityDefinitions);

                foreach (var appClient in application.ApplicationClients)
                {
                    // Modifies the client object owned by the definition, so calling Merge twice
                    // on the same definitions does not add the scope twice.
                    if (appClient.ClientId.Contains("WebMvc"))
                    {
                        // Add the scope of the application to the WebMvc client allowed scopes
                        if (appClient.AllowedScopes.All(x => x != application.Scope))
                        {
							appClient.AllowedScopes.Add(application.Scope);
                        }
                    }
                    _application.ApplicationClients.Add(appClient);
                }

                foreach (var activity in application.Activities)
                {
                    // Activities from other applications are renamed. For example,
                    // OtherApp_Biz_Test_Read becomes an id built by GetId from the lead short
                    // name, the prefix, Activity and "Read".
                    if (applicationDefinition.GetApplication().Name != highestApplicationDefinition.Name)
                    {
                        // We need to change all the activities that does not belong to the highest ApplicationDefinition
                        // e.g. if activity OtherApp_Biz_Test_Read belongs to OtherApp and there is one ApplicationDefinition for MainApp which is ordered higher than OtherApp.
                        // Then change the activity from OtherApp_Biz_Test_Read to MainApp_Biz_Test_Read
                        var splittedActivityId = activity.ActivityId.Split("_");
                        // Ids with fewer than four parts keep their name. Parts from index 3
                        // onward are joined back with "_", so A_B_C_X_Y keeps "X_Y".
                        if (splittedActivityId.Length >= 4) // Just some Safe Check, if it doesn't contain all values, just skip this
                        {
                            var activityIdEnd = string.Empty;
                            // Remove first three words, since it contains <APP_NAME>_Service_<MTYPE> e.g OtherApp_Biz_Test_ <- remove this part only keep the rest
                            for (var i = 3; i < splittedActivityId.Length; i++)
                            {
                                if (i > 3) activityIdEnd += "_";
                                activityIdEnd += splittedActivityId.ElementAt(i);
                            }
                            var orgActivityId = activity.ActivityId;
                            var newActivityId = ConfigIdHelper.GetId(orgShortName, orgPrefixName, ConfigEntityType.Activity, activityIdEnd);
                            // Dictionary.Add throws if the same original id shows up twice, so
                            // duplicate activity ids across definitions make Merge fail.
                            _renamedActivityIds.Add(orgActivityId, newActivityId);
                            // This changes the shared object, so _allActivitesFromFiles holds the
                            // renamed instance, not a copy.
                            activity.ActivityId = newActivityId;
                        }
                    }
                    _application.Activities.Add(activity);
                    _allActivitesFromFiles.Add(activity);
                }
                // Runs after each definition. An id can be matched either as it is now or by its
                // pre-rename name.
                RemoveActivitiesByIds(application.ActivityIdsToRemove);

                _application.Roles.AddRange(application.Roles);

                // Runs after every definition, so shared items added by any of them are removed
                // again. _application.Name is the lead name, which is already fixed before the
                // loop.
                if (string.Compare(_application.Name,new SharedAppConfigDefinition().GetApplication().Name) != 0)
                {
                    // Remove the SystemAdmin role and the shared clients for all other applications except the shared application, since they are only used by it
                    RemoveRolesByIds([SharedAppConfigDefinition.RoleSystemAdmin.RoleId]);
                    RemoveClients([SharedAppConfigDefinition.ClientSyncApiClient.ClientId, SharedAppConfigDefinition.ClientWebMvcClient.ClientId]);
                }

				// Added after the removal, so this list still holds the SystemAdmin role if a
				// definition declared it.
				_allRolesFromFiles.AddRange(application.Roles);

                _application.Policies.AddRange(application.Policies);

                _application.ComponentConfigs.AddRange(application.ComponentConfigs);

                _application.DefaultActivityRoles.AddRange(application.DefaultActivityRoles);
            }
            // Reverses the order in which clients were added, so clients from later, higher-order
            // definitions come first.
            _application.ApplicationClients.Reverse();
        }
    }

    /// <summary>
    /// Retrive the finished application messages after merge, after calling Merge
    /// </summary>
    /// <returns></returns>
    public ApplicationConfig GetApplication()
    {
        return _application;
    }

    /// <summary>
    /// Get all finished roles
    /// </summary>
    /// <returns></returns>
    public IEnumerable<RoleConfig> GetAllRoles()
    {
        return _application.Roles;
    }

	/// <summary>
	/// Gets all the orginal Roles from the Definition files
	/// </summary>
	/// <returns></returns>
	public IEnumerable<RoleConfig> GetAllRolesFromFiles()
	{
		return _allRolesFromFiles;
	}

	/// <summary>
	/// Gets all the finished Acitivites, after merge
	/// </summary>
	/// <returns></returns>
	public IEnumerable<ActivityConfig> GetAllActivities()
    {
        return _application.Activities;
    }

    /// <summary>
    /// Gets all the orginal Activities from the Definition files
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ActivityConfig> GetAllActivitiesFromFiles()
    {
        return _allActivitesFromFiles;
    }

    /// <summary>
    /// Gets the original added IApplicationDefinitionMessages, to be used when generate definitions files
    /// </summary>
    /// <returns></returns>
    public IEnumerable<IAppConfigDefinition> GetAllApplicationConfigDefintions()
    {
        return _appConfigDefinitions;
    }

    /// <summary>
    /// Gets all the finished Components, after merge
    /// </summary>
    /// <returns></returns>
    public IEnumerable<ComponentConfig> GetAllComponents()
    {
        return _application.ComponentConfigs;
    }

    /// <summary>
    /// Gets all the finished Policies, after merge
    /// </summary>
    /// <returns></returns>
    public IEnumerable<PolicyConfig> GetAllPolicies()
    {
        return _application.Policies;
    }

    #region Private stuff

    private void RemoveActivitiesByIds(IEnumerable<string> activityIdsToRemove)
    {
        if (activityIdsToRemove != null)
        {
            foreach (var activityId in activityIdsToRemove)
            {
                var activity = _application.Activities.FirstOrDefault(x => x.ActivityId == activityId);
                if (activity == null)
                {
                    // If nothing matches, the default KeyValuePair has a null Value, which is
                    // treated as "never existed".
                    var renamedActivityId = _renamedActivityIds.FirstOrDefault(x => x.Key == activityId);
                    if (renamedActivityId.Value == null)
                    {
                        // Throws for unknown ids and for a second removal of the same id, so
                        // removal lists must not repeat an id.
                        throw new ArgumentException("Can't remove Activity. ActivityId not found or is already deleted: " + activityId);
                    }
                    // If the renamed activity was already removed, this gives null, and
                    // List.Remove(null) does nothing.
                    activity = _application.Activities.FirstOrDefault(x => x.ActivityId == renamedActivityId.Value);
                }
                _application.Activities.Remove(activity);
            }
        }
    }

    private void RemoveRolesByIds(IEnumerable<string> roleIdsToRemove)
    {
        if (roleIdsToRemove != null)
        {
            foreach (var roleId in roleIdsToRemove)
            {
                // Unlike activities, a missing role or client is silently skipped.
                var role = _application.Roles.FirstOrDefault(x => x.RoleId == roleId);
                if (role != null)
                {
                    _application.Roles.Remove(role);
                }
            }
        }
    }

	private void RemoveClients(IEnumerable<string> clientIdsToRemove)
	{
		if (clientIdsToRemove != null)
		{
			foreach (var clientId in clientIdsToRemove)
			{
				var activity = _application.ApplicationClients.FirstOrDefault(x => x.ClientId == clientId);
				if (activity != null)
				{
					_application.ApplicationClients.Remove(activity);
				}
			}
		}
	}
    #endregion
}
