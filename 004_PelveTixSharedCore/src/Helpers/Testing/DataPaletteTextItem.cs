/*
 * Holds a single text value, set by the constructor and changeable later.
 */
namespace PelveTix.Shared.Core.Helpers.Testing;

public class DataPaletteTextItem
{
  public DataPaletteTextItem(string text)
  {
    Text = text;
  }

  public string Text { get; set; }
}
