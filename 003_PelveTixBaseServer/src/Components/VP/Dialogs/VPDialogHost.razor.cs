using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// Shows at most one dialog: a new request replaces _currentDialog. Nothing is rendered while no
/// dialog is open.
/// </summary>
public class VPDialogHost : ComponentBase, IDisposable
{
    private VPDialogRequest? _currentDialog;

    [Inject]
    protected VPDialogService DialogService { get; set; } = null!;

    /// <summary>
    /// Host — один экземпляр на layout. Подписывается на события сервиса при инициализации
    /// компонента; когда прилетает запрос на открытие диалога, показывает модалку и
    /// блокирует вызывающий код до тех пор, пока пользователь не закроет диалог.
    /// </summary>
    protected override void OnInitialized()
    {
        // Without a subscribed host, OpenAsync shows nothing and its task never completes.
        DialogService.OnOpen += Open;
        DialogService.OnClose += CancelAsync;
    }

    /// <summary>
    /// Показать диалог с переданным компонентом и дождаться его закрытия. <c>await</c>
    /// до завершения <see cref="VPDialogReference.Result"/> — ключ к модальности: модалка
    /// остаётся на экране, пока пользователь не нажмёт кнопку/backdrop или не вызовет Close.
    /// После закрытия сбрасывает <see cref="_currentDialog"/> и требует перерисовки.
    /// </summary>
    private async Task Open(VPDialogRequest request)
    {
        _currentDialog?.Reference.Cancel();
        _currentDialog = request;
        // Форсируем перерисовку — без этого Host не подхватит изменение приватного поля
        await InvokeAsync(StateHasChanged);

        // Because this handler awaits the result, the service's await on OnOpen also lasts until
        // the dialog closes.
        await request.Reference.Result;

        if (!ReferenceEquals(_currentDialog, request))
            return;

        _currentDialog = null;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Собирает словарь параметров, которые будут переданы динамически созданному компоненту
    /// через &lt;DynamicComponent&gt;. Добавляет служебный параметр <c>DialogReference</c>,
    /// по которому компонент сможет закрыть диалог с результатом.
    /// </summary>
    private Dictionary<string, object?> BuildParameters()
    {
        if (_currentDialog == null)
            return new Dictionary<string, object?>();

        // Copies the caller's dictionary so the caller's own instance is not changed. The indexer
        // overwrites any caller key named "DialogReference" instead of throwing as Add would.
        var parameters = new Dictionary<string, object?>(_currentDialog.Parameters)
        {
            ["DialogReference"] = _currentDialog.Reference
        };

        return parameters;
    }

    /// <summary>
    /// Клик по полупрозрачному фону: если <c>CloseOnBackdropClick</c> включён —
    /// закрывает диалог как отменённый (возвращает <c>null</c>).
    /// </summary>
    private async Task BackdropClick()
    {
        // Does nothing when no dialog is open or the option is off.
        if (_currentDialog?.Options.CloseOnBackdropClick == true)
            await CancelAsync();
    }

    /// <summary>
    /// Крестик в углу диалога — закрывает диалог как отменённый.
    /// </summary>
    private async Task Cancel() => await CancelAsync();

    /// <summary>
    /// Закрывает активный диалог отменой и форсирует перерисовку Host.
    /// </summary>
    private async Task CancelAsync()
    {
        // Safe when no dialog is open. If the reference was already closed, its earlier result is
        // kept.
        _currentDialog?.Reference.Cancel();
        _currentDialog = null;
        await InvokeAsync(StateHasChanged);
    }

    /// <summary>
    /// Отписка от событий при уничтожении Host. Без Dispose подписка остаётся, и после
    /// навигации сервис попытается вызвать StateHasChanged у уже уничтоженного Host.
    /// </summary>
    public void Dispose()
    {
        // Removes the same method groups that were added, so delegate equality lets -= detach
        // them.
        DialogService.OnOpen -= Open;
        DialogService.OnClose -= CancelAsync;
    }

    // Разметка: Bootstrap-модалка с затемнённым фоном, заголовком и динамическим содержимым.
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_currentDialog == null)
            return;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "modal fade show d-block");
        builder.AddAttribute(2, "tabindex", "-1");
        builder.AddAttribute(3, "role", "dialog");
        builder.AddAttribute(4, "style", "background-color: rgba(0,0,0,.5);");
        // Clicks on the dimmed area land here. The inner dialog stops propagation, so clicks
        // inside the window never reach this handler.
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackdropClick));

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", $"modal-dialog {_currentDialog.Options.SizeCssClass}");
        builder.AddAttribute(8, "role", "document");
        // Клик внутри окна не должен долетать до фона
        builder.AddEventStopPropagationAttribute(9, "onclick", true);

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "modal-content");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "modal-header");

        builder.OpenElement(14, "h5");
        builder.AddAttribute(15, "class", "modal-title");
        builder.AddContent(16, _currentDialog.Title);
        builder.CloseElement();

        if (_currentDialog.Options.ShowCloseButton)
        {
            builder.OpenElement(17, "button");
            builder.AddAttribute(18, "type", "button");
            builder.AddAttribute(19, "class", "btn-close");
            builder.AddAttribute(20, "aria-label", "Close");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "modal-body");

        builder.OpenComponent<DynamicComponent>(24);
        builder.AddComponentParameter(25, nameof(DynamicComponent.Type), _currentDialog.ComponentType);
        // A fresh parameter dictionary is built on every render of the host.
        builder.AddComponentParameter(26, nameof(DynamicComponent.Parameters), BuildParameters());
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
