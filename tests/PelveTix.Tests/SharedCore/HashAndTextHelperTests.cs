using PelveTix.Shared.Core.Helpers;
using Xunit;

namespace PelveTix.Tests.SharedCore;

public class HashAndTextHelperTests
{
    [Fact]
    public void HashString_IsLowercaseSha256Hex_AndValidateHashIgnoresCase()
    {
        var hash = SharedHashHelper.HashString("abc");

        // The lowercase hex SHA-256 digest of "abc".
        Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", hash);
        // Hashes are compared ignoring case, so uppercase hex also validates.
        Assert.True(SharedHashHelper.ValidateHash("abc", hash.ToUpperInvariant()));
        Assert.False(SharedHashHelper.ValidateHash("abd", hash));
    }

    [Fact]
    public void RemoveDiacritics_DropsMarks_KeepsLettersWithoutDecomposition()
    {
        // Marks that decompose are removed. "ø" has no decomposition, so it stays.
        Assert.Equal("Creme brulee ø", SharedTextHelper.RemoveDiacritics("Crème brûlée ø"));
        Assert.Null(SharedTextHelper.RemoveDiacritics(null!));
    }
}
