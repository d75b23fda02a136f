/*
 * Reports the outcome of a service call: an ok flag, error messages kept in both a friendly and an
 * internal list, an exception, and an optional message, data object and entity id. Each
 * constructor goes through Init. StatusOk is worked out on every read from the flag, both lists
 * and the exception, so adding an error later turns the status not ok. ServiceStatusErrorHandler
 * reads a status to build a text summary or to sort it into an error type.
 */
using PelveTix.Shared.Core.Models.Auth;

namespace PelveTix.Shared.Core.Models;

public class ServiceStatus
{
    public ServiceStatus(bool statusOk)
    {
        this.Init(statusOk: statusOk);
    }

    public ServiceStatus(string entityId, bool statusOk)
    {
        this.Init(entityId: entityId, statusOk: statusOk);
    }

    public ServiceStatus(string entityId, string errorMessage, Exception exception)
    {
        this.Init(entityId: entityId, errorMessage: errorMessage, exception: exception);
    }

    /// <summary>
    /// statusOk stays true here, so a null or empty error list gives an ok status.
    /// </summary>
    public ServiceStatus(IEnumerable<string> errors)
    {
        this.Init(errors: errors);
    }

    private bool _statusOk = false;
    private List<string> _friendlyErrorMessages = new List<string>();
    private List<string> _internalErrorMessages = new List<string>();

    /// <summary>
    /// The separator is set first so joined messages use the system newline until
    /// AddNewLineSeparator changes it. A non-null errorMessage and the errors list both go into the
    /// friendly and the internal lists.
    /// </summary>
    private void Init(string entityId = null, bool statusOk = true, string errorMessage = null, Exception exception = null, IEnumerable<string> errors = null)
    {
        this.NewLineSeparator = Environment.NewLine;
        this.EntityId = entityId;
        _statusOk = statusOk;

        if (errorMessage != null)
        {
            this.AddErrorMessages(new List<string>() { errorMessage });
        }

        this.AddErrorMessages(errors);
        this.Exception = exception;
    }

    public string EntityId { get; private set; }
    public Exception Exception { get; private set; }
    public string Message { get; private set; }
    public string NewLineSeparator { get; private set; }
    public object Data { get; private set; }

    /// <summary>
    /// Returns false if either list has an entry, an exception is set or the flag is false. For
    /// example, new ServiceStatus(true) followed by AddException gives false.
    /// </summary>
    public bool StatusOk
    {
        get
        {
            if (this._friendlyErrorMessages.Any() || this._internalErrorMessages.Any() || this.Exception != null || !_statusOk)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Joins friendly messages with NewLineSeparator, or returns null when there are none. With
    /// separator "; " and messages "a" and "b", the result is "a; b".
    /// </summary>
    public string FriendlyErrorMessage
    {
        get
        {
            if (this._friendlyErrorMessages.Any())
            {
                return string.Join(this.NewLineSeparator, _friendlyErrorMessages);
            }

            return null;
        }
    }

    /// <summary>
    /// Returns the live list, so adding to it also makes StatusOk false.
    /// </summary>
    public List<string> FriendlyErrorMessages
    {
        get
        {
            return _friendlyErrorMessages;
        }
    }

    public string InternalErrorMessage
    {
        get
        {
            if (this._internalErrorMessages.Any())
            {
                return string.Join(this.NewLineSeparator, _internalErrorMessages);
            }

            return null;
        }
    }

    public List<string> InternalErrorMessages
    {
        get
        {
            return _internalErrorMessages;
        }
    }

    /// <summary>
    /// Adds to the friendly list only. List.AddRange throws on a null argument, unlike
    /// AddErrorMessages.
    /// </summary>
    public void AddFriendlyErrorMessages(IEnumerable<string> errors)
    {
        _friendlyErrorMessages.AddRange(errors);
    }

    public void AddInternalErrorMessages(IEnumerable<string> errors)
    {
        _internalErrorMessages.AddRange(errors);
    }

    /// <summary>
    /// Puts the same messages into both lists, and ignores null or empty input.
    /// </summary>
    public void AddErrorMessages(IEnumerable<string> errors)
    {
        if (errors != null && errors.Any())
        {
            this.AddFriendlyErrorMessages(errors);
            this.AddInternalErrorMessages(errors);
        }
    }

    /// <summary>
    /// Each of these setters overwrites the previous value rather than adding to it.
    /// </summary>
    public void AddMessage(string message)
    {
        this.Message = message;
    }

    public void AddException(Exception exception)
    {
        this.Exception = exception;
    }

    public void AddNewLineSeparator(string separator)
    {
        this.NewLineSeparator = separator;
    }

    public void AddData(object data)
    {
        this.Data = data;
    }

    public void AddEntityId(string entityId)
    {
        this.EntityId = entityId;
    }
}

public class ServiceStatusErrorHandler
{
    public class FriendlyErrorMessage
    {
        public const string CommunicationError = "Auto login failed! Authentication service not currently available, please try again later!";
        public const string UserNotValidError = "User is invalid to login in. Probably due to the user being inactive or missing essential data!";
    }

    /// <summary>
    /// Builds labelled lines for friendly messages, internal messages and the exception message,
    /// each ended by Environment.NewLine whatever the status's own separator is. A status that is
    /// not ok only through its flag yields an empty string, and an ok status yields "No errors!".
    /// </summary>
    public static string GetGeneralErrorMessage(ServiceStatus serviceStatus)
    {
        string result = string.Empty;

        if (!serviceStatus.StatusOk)
        {
            if (!string.IsNullOrEmpty(serviceStatus.FriendlyErrorMessage))
            {
                result = result + "FriendlyErrorMessage: " + serviceStatus.FriendlyErrorMessage + System.Environment.NewLine;
            }

            if (!string.IsNullOrEmpty(serviceStatus.InternalErrorMessage))
            {
                result = result + "InternalErrorMessage: " + serviceStatus.InternalErrorMessage + System.Environment.NewLine;
            }

            if (serviceStatus.Exception != null)
            {
                result = result + "Exception: " + serviceStatus.Exception.Message + System.Environment.NewLine;
            }
        }
        else
        {
            result = result + "No errors!" + System.Environment.NewLine;
        }

        return result;
    }

    /// <summary>
    /// Throws ArgumentException on null. A not-ok status whose exception is an
    /// HttpRequestException, or a type derived from it, maps to CommunicationError, and a
    /// NotValidUserToLoginException maps to NotValidToLoginError. Any other failure, including one
    /// with no exception, maps to UndefiniedError.
    /// </summary>
    public static ServiceStatusErrorType GetErrorType(ServiceStatus serviceStatus)
    {
        if (serviceStatus != null)
        {
            if (!serviceStatus.StatusOk)
            {
                if (serviceStatus.Exception != null)
                {
                    if (serviceStatus.Exception is System.Net.Http.HttpRequestException)
                    {
                        return ServiceStatusErrorType.CommunicationError;
                    }
                    else if (serviceStatus.Exception is NotValidUserToLoginException)
                    {
                        return ServiceStatusErrorType.NotValidToLoginError;
                    }
                }

                return ServiceStatusErrorType.UndefiniedError;
            }
            else
            {
                return ServiceStatusErrorType.NoError;
            }
        }
        else
        {
            throw new ArgumentException("ServiceStatus is null when trying to get error type!");
        }
    }
}
