namespace PelveTix.Base.Server.Components.VP.Dialogs;

/// <summary>
/// Ручка управления диалогом для вызывающего кода
/// </summary>
public class VPDialogReference
{
    /// <summary>
    /// A task source completes only once. The first Close or Cancel wins and later calls are
    /// ignored: Close(true) followed by Cancel() leaves Result as true.
    /// </summary>
    private readonly TaskCompletionSource<object?> _taskCompletionSource = new();

    /// <summary>
    /// Результат работы диалога. <c>await</c> блокирует вызывающий код до закрытия
    /// диалога пользователем. 
    /// </summary>
    public Task<object?> Result => _taskCompletionSource.Task;

    /// <summary>
    /// Закрыть диалог с указанным результатом.
    /// </summary>
    /// <param name="result">
    /// Произвольное значение, которое получит вызывающий код после закрытия
    /// диалога. 
    /// </param>
    public void Close(object? result = null) => _taskCompletionSource.TrySetResult(result);

    /// <summary>
    /// Закрыть диалог без результата (отменённый). Вызывающий код получит <c>null</c>.
    /// </summary>
    public void Cancel() => _taskCompletionSource.TrySetResult(null);
}
