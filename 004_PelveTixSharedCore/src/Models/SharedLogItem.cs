/*
 * Collects log items, each a message with a UTC time, an error flag and an optional entity name.
 * SharedLogResult adds errors, exceptions and friendly messages to one private list and reads them
 * back filtered by the error flag. Success depends only on error items.
 */
namespace PelveTix.Shared.Core.Models;

public class SharedLogItem
{
    /// <summary>
    /// Stamps the item with the current UTC time and starts it as a non-error.
    /// </summary>
    public SharedLogItem()
    {
        this.DateTimeUtc = DateTime.UtcNow;
        this.IsError = false;
        this.EntityName = null;
    }

    public DateTime DateTimeUtc { get; set; }

    public string? Message { get; set; }

    public bool IsError { get; set; }

    public string? EntityName { get; set; }
}

public class SharedLogResult
{
    private List<SharedLogItem> _logItems = new List<SharedLogItem>();

    public SharedLogResult()
    {
        _logItems = new List<SharedLogItem>();
    }

    /// <summary>
    /// Throws ArgumentNullException for a null and an empty message alike.
    /// </summary>
    public void AddError(string errorMessage, string? entityName = null)
    {
        if (string.IsNullOrEmpty(errorMessage))
        {
            throw new ArgumentNullException(nameof(errorMessage));
        }

        _logItems.Add(new SharedLogItem()
        {
            Message = errorMessage,
            IsError = true,
            EntityName = entityName,
        });
    }

    /// <summary>
    /// When no message is given, the exception's own message is logged, while an empty string is
    /// kept as given. Only the text is stored, not the exception object.
    /// </summary>
    public void AddException(Exception exception, string? message = null, string? entityName = null)
    {
        if (exception == null)
        {
            throw new ArgumentNullException(nameof(exception));
        }

        if (message == null)
        {
            message = exception.Message;
        }

        _logItems.Add(new SharedLogItem()
        {
            Message = message,
            IsError = true,
            EntityName = entityName
        });
    }

    public void AddFriendlyMessage(string message, string? entityName = null)
    {
        if (string.IsNullOrEmpty(message))
        {
            throw new ArgumentNullException(nameof(message));
        }

        _logItems.Add(new SharedLogItem()
        {
            Message = message,
            EntityName = entityName,
        });
    }

    /// <summary>
    /// Ignores null or empty input, and otherwise adds the given item objects themselves to the
    /// log.
    /// </summary>
    public void AddLogItems(IEnumerable<SharedLogItem> items)
    {
        if (items != null && items.Any())
        {
            _logItems.AddRange(items);
        }
    }

    /// <summary>
    /// Joins error messages with ", ", giving for example "a, b", and returns an empty string when
    /// there are none.
    /// </summary>
    public string GetJoinedErrors()
    {
        var errors = this._logItems.Where(x => x.IsError).Select(x => x.Message).ToList();
        return string.Join(", ", errors);
    }

    public IEnumerable<string?> GetFriendlyMessages()
    {
        return this._logItems.Where(x => !x.IsError).Select(x => x.Message).ToList();
    }

    public IEnumerable<string?> GetErrors()
    {
        return this._logItems.Where(x => x.IsError).Select(x => x.Message).ToList();
    }


    /// <summary>
    /// Exposes the underlying list, so ClearLog and later additions show through any reference
    /// already held.
    /// </summary>
    public IEnumerable<SharedLogItem> LogItems => _logItems;

    public void ClearLog()
    {
        _logItems.Clear();
    }

    /// <summary>
    /// Friendly messages never affect the result, and a single error item makes it false.
    /// </summary>
    public bool Success
    {
        get
        {
            if (_logItems.Count(x => x.IsError) == 0)
            {
                return true;
            }

            return false;
        }
    }
}
