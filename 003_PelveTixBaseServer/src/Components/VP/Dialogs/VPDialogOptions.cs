namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// The defaults give the standard Bootstrap size, show the close cross and ignore backdrop clicks.
/// </summary>
public class VPDialogOptions
{
    /// <summary>
    /// Bootstrap-классы для размера окна диалога, например <c>"modal-lg modal-dialog-centered"</c>.
    /// По умолчанию пусто — стандартный размер Bootstrap.
    /// </summary>
    public string SizeCssClass { get; set; } = string.Empty;

    /// <summary>
    /// Показывать ли крестик в правом верхнем углу окна. По умолчанию <c>true</c>.
    /// </summary>
    public bool ShowCloseButton { get; set; } = true;

    /// <summary>
    /// Закрывать диалог по клику на полупрозрачный фон. Безопасный дефолт — <c>false</c>,
    /// чтобы пользователь случайно не потерял вводимые данные.
    /// </summary>
    public bool CloseOnBackdropClick { get; set; } = false;
}
