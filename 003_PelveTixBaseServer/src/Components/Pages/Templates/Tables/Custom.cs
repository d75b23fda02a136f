/*
 * Blazor component part holding an optional JavaScript module reference.
 */
namespace PelveTix.Base.Server.Components.Pages.Templates.Tables;

using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

public partial class Custom : ComponentBase
{
    /// <summary>
    /// Null until a module reference is assigned.
    /// </summary>
    private IJSObjectReference? _module;
}
