/*
 * A generic container that pairs a sequence of items with a row count that is set on its own.
 */
namespace PelveTix.Base.Core.Models;

public class BaseModel<T>
{
  public IEnumerable<T> List { get; set; }
  public int NbrOfRows { get; set; }
}
