#pragma warning disable IDE1006 // Namnstilsöverträdelse
// ReSharper disable InconsistentNaming
// ReSharper disable CheckNamespace
// ReSharper disable ArrangeNamespaceBody
// ReSharper disable UnusedType.Global
// ReSharper disable NotAccessedField.Global
// ReSharper disable RedundantSuppressNullableWarningExpression
// ReSharper disable StringLiteralTypo

namespace PelveTix.Base.Server.Resources.Areas.Admin.Views.Shared
{
    /// <summary>
    /// Empty marker type that gives the Dropzone shared view a resource location.
    /// </summary>
    public class DropzoneResources
    {
    }
}
