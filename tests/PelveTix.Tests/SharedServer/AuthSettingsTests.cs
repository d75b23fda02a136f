using PelveTix.Shared.Server.Configuration;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class AuthSettingsTests
{
    /// <summary>
    /// Mode accepts enum names, numeric values and aliases, and null gives NotSpecified. "inMEMORY"
    /// passes even though its case differs.
    /// </summary>
    [Theory]
    [InlineData(null, AuthModeType.NotSpecified)]
    [InlineData("LocalSimple", AuthModeType.LocalSimple)]
    [InlineData("11", AuthModeType.LocalRemoteAuthServer)]
    [InlineData("inMEMORY", AuthModeType.LocalInMemory)]
    [InlineData("Simple", AuthModeType.LocalSimple)]
    public void AuthModeType_ParsesNamesNumbersAndInMemory(string mode, AuthModeType expected)
    {
        Assert.Equal(expected, new AuthSettings { Mode = mode }.AuthModeType);
    }

    [Fact]
    public void AuthModeType_ReadUnderAnotherName_ShowsTheModesOwnName()
    {
        // The footer shows it and registration agreement evidence stores it.
        Assert.Equal("LocalSimple", new AuthSettings { Mode = "Simple" }.AuthModeType.ToString());
        // Aliases share a value with a Local member and print as that member's name.
        Assert.Equal("LocalRemoteAuthServer", new AuthSettings { Mode = "EmbeddedDB" }.AuthModeType.ToString());
        Assert.Equal("LocalInMemory", AuthModeType.Local.ToString());
    }

    [Fact]
    public void AuthModeType_UnknownOrWrongCaseName_Throws()
    {
        // Name parsing is case-sensitive, so "localsimple" throws a plain Exception that carries
        // the raw mode.
        var ex = Assert.Throws<System.Exception>(() => new AuthSettings { Mode = "localsimple" }.AuthModeType);
        Assert.Equal("AuthMode error! Mode: localsimple", ex.Message);
    }

    [Fact]
    public void AuthModeHelper_LocalModesAreLocal_RemoteServerIsBoth()
    {
        Assert.True(AuthModeHelper.IsLocal(AuthModeType.Simple));
        Assert.False(AuthModeHelper.IsLocal(AuthModeType.OpenIdConnect));
        Assert.True(AuthModeHelper.IsRemoteAuthServer(AuthModeType.LocalRemoteAuthServer));
        Assert.False(AuthModeHelper.IsRemoteAuthServer(AuthModeType.LocalInMemory));
    }
}
