/*
 * Lets an admin choose the user and tenant that a settings preview applies to, by changing the
 * parent's Value object in place. Typing a user id or picking a suggested one clears the tenant,
 * the suggestions and any message. FindUsers and ActiveTenant pass the signed-in principal and the
 * current UserId to the settings administration service, and put any result or error into
 * _message. Apply hands control back to the parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using PelveTix.Base.Core.Models.Settings;
using PelveTix.Base.Server.Areas.Admin.WebAppServices;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.Settings;

public partial class SettingContextSelector
{
    /// <summary>
    /// True only while FindUsers or ActiveTenant is awaiting; the finally blocks reset it even when
    /// the call throws.
    /// </summary>
    private bool _busy;
    private string? _message;
    private List<SettingAdminChoice> _users = [];

    [Parameter] public SettingAdminContext Value { get; set; } = null!;
    [Parameter] public List<SettingAdminChoice> Modules { get; set; } = [];
    [Parameter] public List<SettingAdminChoice> Tenants { get; set; } = [];
    [Parameter] public Func<string, string> Text { get; set; } = null!;
    [Parameter] public EventCallback Apply { get; set; }
    [Inject] private SettingAdministrationWebAppService Service { get; set; } = null!;
    [Inject] private AuthenticationStateProvider Authentication { get; set; } = null!;
    private void UserChanged(ChangeEventArgs args)
    {
        Value.UserId = args.Value?.ToString();
        // A new user makes the tenant picked for the previous user invalid, so it is dropped.
        Value.TenantId = null;
        _users.Clear();
        _message = null;
    }
    private void SuggestedUserChanged(ChangeEventArgs args)
    {
        var id = args.Value?.ToString();
        // An empty or blank selection leaves the current context as it is.
        if (string.IsNullOrWhiteSpace(id))
            return;

        Value.UserId = id;
        Value.TenantId = null;
        _users.Clear();
        _message = null;
    }

    private Task ApplyPreview() => Apply.InvokeAsync();

    private async Task FindUsers()
    {
        _busy = true;
        try
        {
            var principal = (await Authentication.GetAuthenticationStateAsync()).User;
            _users = await Service.UsersAsync(principal, Value.UserId);
            // An empty result shows a hint through the Text lookup; any result clears the message.
            _message = _users.Count == 0 ? Text("Enter at least two characters. No users found.") : null;
        }
        catch (Exception ex)
        {
            // Exceptions become the shown message instead of propagating.
            _message = ex.Message;
        }
        finally
        {
            _busy = false;
        }
    }

    private async Task ActiveTenant()
    {
        _busy = true;
        try
        {
            var principal = (await Authentication.GetAuthenticationStateAsync()).User;
            var tenantId = await Service.ActiveTenantAsync(principal, Value.UserId);

            // The service's tenant is kept only if it is one of the Tenants choices, so TenantId
            // ends up as an offered id or null.
            Value.TenantId = Tenants.Any(x => x.Id == tenantId) ? tenantId : null;
            _message = Value.TenantId is null ? Text("No active tenant found in AllowedTenant.") : null;
        }
        catch (Exception ex)
        {
            _message = ex.Message;
        }
        finally
        {
            _busy = false;
        }
    }
}
