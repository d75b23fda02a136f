/*
 * Hands out the added texts in random order without repeats. _indexList holds the indices not yet
 * drawn, and when it runs empty the next draw refills it with every index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelveTix.Shared.Core.Helpers.Testing;

public class DataPaletteTextRandomizer
{

  private System.Random _random;
  private List<string> _texts = new List<string>();
  private List<int> _indexList = new List<int>();

  public const string RandomCharSplit = ";";

  /// <summary>
  /// Seeding from a new Guid's hash gives instances made in quick succession different sequences. A
  /// Random with a fixed seed, passed in instead, gives a repeatable order.
  /// </summary>
  public DataPaletteTextRandomizer()
  {
    _random = new System.Random(Guid.NewGuid().GetHashCode());
  }

  public DataPaletteTextRandomizer(System.Random random)
  {
    _random = random;
  }

  public DataPaletteTextRandomizer(IEnumerable<string> texts)
  {
    _random = new System.Random(Guid.NewGuid().GetHashCode());
    foreach (var text in texts)
    {
      AddText(text);
    }
  }

  public DataPaletteTextRandomizer(System.Random random, IEnumerable<string> texts)
  {
    _random = random;
    foreach (var text in texts)
    {
      AddText(text);
    }
  }

  /// <summary>
  /// The new index joins the pending list, so a text added mid-cycle can be drawn in the current
  /// cycle.
  /// </summary>
  public void AddText(string text)
  {
    _texts.Add(text);
    _indexList.Add(_texts.Count - 1);
  }

  public string GetRandomText()
  {
    // Example: with three texts, three calls return each text once and the fourth call starts a
    // new cycle. With no texts the method returns null.
    if (_indexList.Count == 0 && _texts.Count > 0)
    {
      for (int i = 0; i < _texts.Count; i++)
      {
        _indexList.Add(i);
      }
    }

    var index = _indexList.Count;
    if (index == 0)
    {
      return null;
    }

    var rnIndex = _random.Next(0, index);
    var indexText = _indexList[rnIndex];

    var text = _texts.ElementAt(indexText);
    _indexList.RemoveAt(rnIndex);
    return (text);
  }

  /// <summary>
  /// With no texts GetRandomText returns null and Split throws.
  /// </summary>
  public IEnumerable<string> GetRandomTextParts()
  {
    var randomText = GetRandomText();

    var textParts = randomText.Split(RandomCharSplit);
    return textParts.ToList();
  }

  /// <summary>
  /// Returns the live pending list, not a copy.
  /// </summary>
  public IEnumerable<int> GetIndexList()
  {
    return _indexList;
  }

  public IEnumerable<string> GetTexts()
  {
    return _texts;
  }
}
