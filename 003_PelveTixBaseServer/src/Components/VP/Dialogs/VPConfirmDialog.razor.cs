using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// Confirmation body for a dialog host. It reports true or false through DialogReference, which
/// must be set before either button is clicked. The host always supplies it when the dialog is
/// opened through the service.
/// </summary>
public class VPConfirmDialog : ComponentBase
{
    /// <summary>
    /// Ссылка на диалог, которая закрывает модалку и возвращает результат caller-у.
    /// </summary>
    [Parameter] public VPDialogReference? DialogReference { get; set; }

    /// <summary>
    /// Основной текст вопроса диалога.
    /// </summary>
    [Parameter] public string? Message { get; set; }

    /// <summary>
    /// Дополнительный текст, показывается приглушённым цветом под основным текстом.
    /// </summary>
    [Parameter] public string? Detail { get; set; }

    /// <summary>
    /// Текст на кнопке подтверждения.
    /// </summary>
    [Parameter] public string ConfirmText { get; set; } = "Confirm";

    /// <summary>
    /// Текст на кнопке отмены.
    /// </summary>
    [Parameter] public string CancelText { get; set; } = "Cancel";

    /// <summary>
    /// Quick Admin icon name/class for the confirm button, e.g. "success" or "ti ti-check".
    /// </summary>
    [Parameter] public string? ConfirmIcon { get; set; }

    /// <summary>
    /// Bootstrap-класс кнопки подтверждения (например, btn-danger для операций удаления).
    /// </summary>
    [Parameter] public string ConfirmButtonClass { get; set; } = "btn-primary";

    /// <summary>
    /// Normalises the icon to a class list. Examples: "check" gives "ti ti-check", "ti-check" gives
    /// "ti ti-check", and "ti ti-check" is kept as is. A blank value gives null.
    /// </summary>
    private string? ConfirmIconCssClass
    {
        get
        {
            if (string.IsNullOrWhiteSpace(ConfirmIcon))
                return null;

            // Any value containing a space is taken as a complete class list and used verbatim.
            if (ConfirmIcon.Contains(' '))
                return ConfirmIcon;

            if (ConfirmIcon.StartsWith("ti-", StringComparison.OrdinalIgnoreCase))
                return $"ti {ConfirmIcon}";

            if (ConfirmIcon.StartsWith("ti ", StringComparison.OrdinalIgnoreCase))
                return ConfirmIcon;

            return $"ti ti-{ConfirmIcon}";
        }
    }

    /// <summary>
    /// Закрыть диалог с результатом <c>true</c> — сигнал вызывающему коду "пользователь согласился".
    /// </summary>
    private void Confirm() => DialogReference!.Close(true);

    /// <summary>
    /// Закрыть диалог с результатом <c>false</c> — сигнал вызывающему коду "пользователь отказался".
    /// </summary>
    private void Cancel() => DialogReference!.Close(false);

    // Разметка: вопрос, необязательная деталь и две кнопки (отмена / подтверждение).
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "vp-confirm-dialog");

        // A blank or whitespace Message leaves out the paragraph entirely. Detail below follows
        // the same rule.
        if (!string.IsNullOrWhiteSpace(Message))
        {
            builder.OpenElement(2, "p");
            builder.AddAttribute(3, "class", "vp-confirm-dialog-message");
            builder.AddContent(4, Message);
            builder.CloseElement();
        }

        if (!string.IsNullOrWhiteSpace(Detail))
        {
            builder.OpenElement(5, "p");
            builder.AddAttribute(6, "class", "text-muted mb-0");
            builder.AddContent(7, Detail);
            builder.CloseElement();
        }

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "vp-confirm-dialog-actions");

        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "class", "btn btn-light");
        // Cancel returns false, which is distinct from null. Null is the result when the host
        // closes the dialog via the cross, the backdrop or CloseAsync.
        builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
        builder.AddContent(14, CancelText);
        builder.CloseElement();

        // Keeps a visible gap between the two inline buttons.
        builder.AddMarkupContent(15, " ");

        builder.OpenElement(16, "button");
        builder.AddAttribute(17, "type", "button");
        builder.AddAttribute(18, "class", $"btn {ConfirmButtonClass}");
        builder.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Confirm));

        // The icon precedes the button text and is rendered only for a non-blank ConfirmIcon.
        if (!string.IsNullOrWhiteSpace(ConfirmIcon))
        {
            builder.OpenElement(20, "i");
            builder.AddAttribute(21, "class", $"{ConfirmIconCssClass} me-1");
            builder.AddAttribute(22, "aria-hidden", "true");
            builder.CloseElement();
        }

        builder.AddContent(23, ConfirmText);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}
