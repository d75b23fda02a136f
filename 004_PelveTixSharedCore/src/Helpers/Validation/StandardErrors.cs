/*
 * Shared error message constants. EntityNotFound, EntityDeleted and EntityHasBeenModified hold the
 * same text as BaseEntityEditRule's default messages, so callers see the same strings from either
 * source.
 */
namespace PelveTix.Shared.Core.Helpers.Validation;

public class StandardErrors
{
  public const string UnexpectedServerError = "An unexpected error occured on the server";
  public const string EntityNotFound = "Entity could not be found, or it might have been deleted";
  public const string EntityDeleted = "Entity has been deleted";
  public const string EntityHasBeenModified = "Entity has been modified";
  public const string TransactionAbortedError = "Failed to save transaction";
  public const string IdNotUnique = "Another entity already exists with the same id.";
  public const string PrimaryKeyMissing = "Primary key is missing.";
  public const string FriendlyIdMissing = "FriendlyId is missing.";
}
