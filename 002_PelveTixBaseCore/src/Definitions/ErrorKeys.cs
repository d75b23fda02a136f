/*
 * Holds string keys named for failure cases, grouped by the entity they concern: custom fields and
 * their values, email queue, export templates, user subscriptions, allowed tenants, tenant
 * selection, auth users, tenants, groups, applications, roles, auth custom fields and their sync,
 * the simple MVC template, basic-auth tenant clients, file entity items and advanced filter
 * templates. Each value is set with nameof, so it is identifier text fixed at compile time, e.g.
 * EmailQueueToRequired holds "EmailQueueToRequired". Being static fields rather than const, they
 * are read at run time by other assemblies instead of having their text copied into those builds.
 */
namespace PelveTix.Base.Core.Definitions
{
	public class ErrorKeys
	{
		/// <summary>
		/// Instances carry no state; every key is a static field read through the class name.
		/// </summary>
		public ErrorKeys() { }

		/// <summary>
		/// Custom field keys give a separate Required key for each missing piece and a CouldNotFind
		/// key for a failed lookup, first for fields and then, from CustomFieldValueIdRequired on,
		/// for field values.
		/// </summary>
		public static string CustomFieldEntityNameRequired = nameof(CustomFieldEntityNameRequired);
		public static string CustomFieldEntityIdRequired = nameof(CustomFieldEntityRequired);
		public static string CustomFieldIdRequired = nameof(CustomFieldIdRequired);
		public static string CustomFieldTitleRequired = nameof(CustomFieldTitleRequired);
		public static string CustomFieldEntityRequired = nameof(CustomFieldEntityRequired);
		public static string CouldNotFindCustomField = nameof(CouldNotFindCustomField);
		public static string CustomFieldValueIdRequired = nameof(CustomFieldValueIdRequired);
		public static string CustomFieldValue_CustomFieldIdRequired = nameof(CustomFieldValue_CustomFieldIdRequired);
		public static string CustomFieldValueEntityIdRequired = nameof(CustomFieldValueEntityIdRequired);
		public static string CouldNotFindCustomFieldValue = nameof(CouldNotFindCustomFieldValue);
		
		/// <summary>
		/// Email queue keys separate a missing object or part (ObjectNull, Required) from a
		/// malformed address (NotValid), with one NotValid key for each address kind: to, from,
		/// copies and blind copies.
		/// </summary>
		public static string EmailQueueObjectNull = nameof(EmailQueueObjectNull);
		public static string EmailQueueFromRequired = nameof(EmailQueueFromRequired);
		public static string EmailQueueToRequired = nameof(EmailQueueToRequired);
		public static string EmailQueueMessageRequired = nameof(EmailQueueMessageRequired);
		public static string EmailQueueSubjectRequired = nameof(EmailQueueSubjectRequired);
		public static string EmailQueueToAddressNotValid = nameof(EmailQueueToAddressNotValid);
		public static string EmailQueueFromAddressNotValid = nameof(EmailQueueFromAddressNotValid);
		public static string EmailQueueCopiesAddressNotValid = nameof(EmailQueueCopiesAddressNotValid);
		public static string EmailQueueBlindCopiesAddressNotValid = nameof(EmailQueueBlindCopiesAddressNotValid);
		/// <summary>
		/// This key carries the Email prefix rather than EmailQueue, so a search on EmailQueue will
		/// not find it.
		/// </summary>
		public static string EmailTenantIdNotValid = nameof(EmailTenantIdNotValid);
		/// <summary>
		/// Export template keys follow the same Required-per-field then CouldNotFind pattern.
		/// </summary>
		public static string ExportTemplateIdRequired = nameof(ExportTemplateIdRequired);
		public static string ExportTemplateNameRequired = nameof(ExportTemplateNameRequired);
		public static string ExportTemplateEntityTypeRequired = nameof(ExportTemplateEntityTypeRequired);
		public static string ExportTemplatePropertiesRequired = nameof(ExportTemplatePropertiesRequired);
		public static string CouldNotFindExportTemplate = nameof(CouldNotFindExportTemplate);
		
		/// <summary>
		/// User subscription keys require entity, user and tenant ids separately, then CouldNotFind
		/// for a failed lookup.
		/// </summary>
		public static string UserSubscriptionEntityIdRequired = nameof(UserSubscriptionEntityIdRequired);
		public static string UserSubscriptionUserIdRequired = nameof(UserSubscriptionUserIdRequired);
		public static string UserSubscriptionTenantIdRequired = nameof(UserSubscriptionTenantIdRequired);
		public static string CouldNotFindUserSubscription = nameof(CouldNotFindUserSubscription);
		
		/// <summary>
		/// AlreadyExists is the one allowed-tenant key that is not a Required check, for a
		/// duplicate id.
		/// </summary>
		public static string AllowedTenantIdRequired = nameof(AllowedTenantIdRequired);
		public static string AllowedTenantDescriptionRequired = nameof(AllowedTenantDescriptionRequired);
		public static string AllowedTenantIdAlreadyExists = nameof(AllowedTenantIdAlreadyExists);

		public static string UserTenantSelectionUserIdRequired = nameof(UserTenantSelectionUserIdRequired);
		public static string UserTenantSelectionTenantIdRequired = nameof(UserTenantSelectionTenantIdRequired);
		public static string UserTenantSelectionTenantNameRequired = nameof(UserTenantSelectionTenantNameRequired);

		/// <summary>
		/// Auth user, tenant, group, application and role keys share an ObjectNull then IdRequired
		/// pattern; group and application add TenantIdRequired, and the user uses DisplayName and
		/// FirstName keys instead of a plain name.
		/// </summary>
		public static string AuthUserObjectNull = nameof(AuthUserObjectNull);
		public static string AuthUserIdRequired = nameof(AuthUserIdRequired);
		public static string AuthUserDisplayNameRequired = nameof(AuthUserDisplayNameRequired);
		public static string AuthUserFirstNameRequired = nameof(AuthUserFirstNameRequired);
		
		public static string AuthTenantObjectNull = nameof(AuthTenantObjectNull);
		public static string AuthTenantIdRequired = nameof(AuthTenantIdRequired);
		public static string AuthTenantNameRequired = nameof(AuthTenantNameRequired);

		public static string AuthGroupObjectNull = nameof(AuthGroupObjectNull);
		public static string AuthGroupIdRequired = nameof(AuthGroupIdRequired);
		public static string AuthGroupNameRequired = nameof(AuthGroupNameRequired);
		public static string AuthGroupTenantIdRequired = nameof(AuthGroupTenantIdRequired);

		public static string AuthApplicationObjectNull = nameof(AuthApplicationObjectNull);
		public static string AuthApplicationIdRequired = nameof(AuthApplicationIdRequired);
		public static string AuthApplicationNameRequired = nameof(AuthApplicationNameRequired);
		public static string AuthApplicationTenantIdRequired = nameof(AuthApplicationTenantIdRequired);

		public static string AuthRoleObjectNull = nameof(AuthRoleObjectNull);
		public static string AuthRoleIdRequired = nameof(AuthRoleIdRequired);
		public static string AuthRoleNameRequired = nameof(AuthRoleNameRequired);

		/// <summary>
		/// These carry the Auth prefix and are separate values from the CustomField keys at the
		/// top.
		/// </summary>
		public static string AuthCustomFieldIdRequired = nameof(AuthCustomFieldIdRequired);
		public static string AuthCustomFieldValueEntityIdRequired = nameof(AuthCustomFieldValueEntityIdRequired);
		public static string AuthCustomFieldValueRequired = nameof(AuthCustomFieldValueRequired);

		/// <summary>
		/// Sync keys add AlreadyExists for a duplicate custom field id.
		/// </summary>
		public static string AuthSyncCustomFieldIdAlreadyExists = nameof(AuthSyncCustomFieldIdAlreadyExists);
		public static string AuthSyncCustomFieldIdRequired = nameof(AuthSyncCustomFieldIdRequired);
		public static string AuthSyncCustomFieldDescriptionRequired = nameof(AuthSyncCustomFieldDescriptionRequired);

		/// <summary>
		/// The simple MVC template group has an EntityAlreadyUpdated key next to its Required and
		/// CouldNotFind keys.
		/// </summary>
		public static string VP_Template_SimpleMvcIdRequired = nameof(VP_Template_SimpleMvcIdRequired);
		public static string VP_Template_SimpleMvcTitleRequired = nameof(VP_Template_SimpleMvcTitleRequired);
		public static string CouldNotFindVP_Template_SimpleMvc = nameof(CouldNotFindVP_Template_SimpleMvc);
		public static string VP_Template_SimpleMvcEntityAlreadyUpdated = nameof(VP_Template_SimpleMvcEntityAlreadyUpdated);

		/// <summary>
		/// Basic-auth tenant client keys include two AlreadyExists keys, so a clash on username and
		/// a clash on name are reported apart.
		/// </summary>
		public static string ApiBasicAuthTenantClientsNameRequired = nameof(ApiBasicAuthTenantClientsNameRequired);
		public static string ApiBasicAuthTenantClientsUsernameRequired = nameof(ApiBasicAuthTenantClientsUsernameRequired);
		public static string ApiBasicAuthTenantClientsPasswordRequired = nameof(ApiBasicAuthTenantClientsPasswordRequired);
		public static string ApiBasicAuthTenantClientsTenantIdRequired = nameof(ApiBasicAuthTenantClientsTenantIdRequired);
		public static string ApiBasicAuthTenantClientsTenantUsernameAlreadyExists = nameof(ApiBasicAuthTenantClientsTenantUsernameAlreadyExists);
		public static string ApiBasicAuthTenantClientsTenantNameAlreadyExists = nameof(ApiBasicAuthTenantClientsTenantNameAlreadyExists);
		
		/// <summary>
		/// FileEntityItem has a single key, for a missing entity id.
		/// </summary>
		public static string FileEntityItemEntityIdRequired = nameof(FileEntityItemEntityIdRequired);

		/// <summary>
		/// Advanced filter template keys end the list with the Required then CouldNotFind pattern.
		/// </summary>
		public static string AdvancedFilterTemplateIdRequired = nameof(AdvancedFilterTemplateIdRequired);
		public static string AdvancedFilterTemplateNameRequired = nameof(AdvancedFilterTemplateNameRequired);
		public static string CouldNotFindAdvancedFilterTemplate = nameof(CouldNotFindAdvancedFilterTemplate);
		
	}
}
