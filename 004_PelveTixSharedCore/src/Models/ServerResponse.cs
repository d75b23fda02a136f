namespace PelveTix.Shared.Core.Models;

/// <summary>
/// Result of a service call: the id of the entity it touched and the error messages it found. It
/// is valid while no error has been added.
/// </summary>
public class ServerResponse
{
    public string EntityId { get; set; }

    public ICollection<string> Errors { get; set; } = new List<string>();

    public bool IsValid => !Errors.Any();

    public static ServerResponse WithError(string error)
    {
        return new ServerResponse { Errors = new List<string> { error } };
    }

    public static ServerResponse WithErrors(IEnumerable<string> errors)
    {
        return new ServerResponse { Errors = errors.ToList() };
    }
}

/// <summary>
/// A ServerResponse that also carries the data the call returns.
/// </summary>
public class ServerResponse<T> : ServerResponse
{
    public T Data { get; set; }
}
