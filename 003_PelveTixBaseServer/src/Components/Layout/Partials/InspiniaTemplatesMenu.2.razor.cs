using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Components.Layout.Partials;

public partial class InspiniaTemplatesMenu : ComponentBase
{
}
