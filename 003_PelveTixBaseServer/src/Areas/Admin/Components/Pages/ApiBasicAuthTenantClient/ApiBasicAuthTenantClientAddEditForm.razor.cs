/*
 * Form component whose parent supplies the add-or-edit view model through Model; EditorRequired
 * only warns at build time, so Model can still be null.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using PelveTix.Base.Server.Areas.Admin.Models.ViewModels;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages.ApiBasicAuthTenantClient;

public partial class ApiBasicAuthTenantClientAddEditForm : ComponentBase
{
    [Parameter, EditorRequired]
    public ApiBasicAuthTenantClientAddOrEditViewModel? Model { get; set; }
}
