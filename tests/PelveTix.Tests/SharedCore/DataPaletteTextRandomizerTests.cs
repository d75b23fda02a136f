using PelveTix.Shared.Core.Helpers.Testing;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class DataPaletteTextRandomizerTests
{
    [Fact]
    public void GetRandomText_ReturnsEachTextOncePerCycle_ThenRefills()
    {
        var texts = new[] { "a", "b", "c", "d" };
        // The seeded Random keeps the draw order the same from run to run.
        var randomizer = new DataPaletteTextRandomizer(new Random(7), texts);

        var firstCycle = Enumerable.Range(0, 4).Select(_ => randomizer.GetRandomText()).ToList();
        var secondCycle = Enumerable.Range(0, 4).Select(_ => randomizer.GetRandomText()).ToList();

        // Sorting each cycle checks that all four texts came out exactly once, whatever the
        // shuffle.
        Assert.Equal(texts, firstCycle.OrderBy(x => x));
        Assert.Equal(texts, secondCycle.OrderBy(x => x));
    }

    [Fact]
    public void GetRandomText_WithoutTexts_IsNull_AndPartsSplitOnSemicolon()
    {
        Assert.Null(new DataPaletteTextRandomizer(new Random(1)).GetRandomText());
        // The split keeps the empty part after a trailing semicolon.
        Assert.Equal(new[] { "Anna", "Berg", "" }, new DataPaletteTextRandomizer(new[] { "Anna;Berg;" }).GetRandomTextParts());
    }
}
