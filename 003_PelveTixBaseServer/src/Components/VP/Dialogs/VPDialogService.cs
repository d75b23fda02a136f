using Microsoft.AspNetCore.Components;

namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// Сервис модальных диалогов
/// </summary>
public class VPDialogService
{
    public event Func<VPDialogRequest, Task>? OnOpen;
    public event Func<Task>? OnClose;

    /// <summary>
    /// Открыть диалог с компонентом <typeparamref name="TComponent"/> и дождаться его закрытия.
    /// </summary>
    /// <param name="title">Заголовок окна.</param>
    /// <param name="parameters">Словарь параметров, которые Host передаст компоненту.</param>
    /// <param name="options">Настройки окна (размер, крестик и т.д.).</param>
    /// <returns>
    /// Результат, переданный диалогом при закрытии. <c>null</c> — если пользователь
    /// отменил (нажал фон или крестик), <c>true</c>/<c>false</c> — подтверждение/отказ,
    /// любое другое значение — то, что вызывал <see cref="VPDialogReference.Close"/>.
    /// </returns>
    /// <remarks>
    /// Метод блокирует вызывающий код (<c>await</c>) до закрытия диалога — это делает диалог
    /// модальным: пользователь не может кликать по обычному UI, пока окно открыто.
    /// </remarks>
    public async Task<object?> OpenAsync<TComponent>(string title, Dictionary<string, object?>? parameters = null, VPDialogOptions? options = null)
        where TComponent : IComponent
    {
        var reference = new VPDialogReference();

        var request = new VPDialogRequest
        {
            ComponentType = typeof(TComponent),
            Title = title,
            Parameters = parameters ?? new(),
            Options = options ?? new(),
            Reference = reference
        };

        // Invoking a multicast Func event returns only the last handler's task. With several hosts
        // subscribed, only the last one is awaited.
        if (OnOpen != null)
            await OnOpen(request);

        // Completes only when the reference is closed or cancelled. With no host subscribed, this
        // wait never ends.
        var result = await reference.Result;

        return result;
    }

    /// <summary>
    /// Cancels the active dialog through the host, so the pending OpenAsync returns null. Does
    /// nothing when no host is subscribed.
    /// </summary>
    public async Task CloseAsync()
    {
        if (OnClose != null)
            await OnClose();
    }
}
