#pragma warning disable IDE1006 // Namnstilsöverträdelse
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace
// ReSharper disable ArrangeNamespaceBody
// ReSharper disable UnusedType.Global
// ReSharper disable NotAccessedField.Global
// ReSharper disable RedundantSuppressNullableWarningExpression
// ReSharper disable StringLiteralTypo

namespace PelveTix.Base.Server.Resources.Areas.Admin.Views.Home
{
    /// <summary>
    /// Empty marker type that gives the admin Home Index view a resource location.
    /// </summary>
    public class Index
    {
    }
}
