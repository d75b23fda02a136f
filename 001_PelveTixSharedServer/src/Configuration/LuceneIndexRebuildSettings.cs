/*
 * Subclasses JobSettings without adding members, giving it its own type.
 */
namespace PelveTix.Shared.Server.Configuration
{
  public class LuceneIndexRebuildSettings : JobSettings
  {
  }
}
