/*
 * Shared base type that all admin pages derive from.
 */
using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Areas.Admin.Components.Pages;

public abstract class PelveTixAdminPageBase : ComponentBase
{
}
