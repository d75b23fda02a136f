namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// Полный снимок параметров открытого диалога — все, что нужно <see cref="VPDialogHost"/>,
/// чтобы отрисовать модалку: компонент-контент, заголовок, дополнительные параметры для
/// компонента, опции окна и кнопки.
/// </summary>
public class VPDialogRequest
{
    /// <summary>
    /// Starts out null. Callers must set it before the host renders; the service always sets this
    /// and Reference.
    /// </summary>
    public Type ComponentType { get; set; } = null!;
    public string Title { get; set; } = string.Empty;
    public Dictionary<string, object?> Parameters { get; set; } = new();
    public VPDialogOptions Options { get; set; } = new();
    public VPDialogReference Reference { get; set; } = null!;
}
