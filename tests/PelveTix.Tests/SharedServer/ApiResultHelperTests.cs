using PelveTix.Shared.Server.Code.Api;
using Xunit;

namespace PelveTix.Tests.SharedServer;

public class ApiResultHelperTests
{
    [Fact]
    public void EchoResult_NamesTheApi_AndValidateResultCollectsErrors()
    {
        Assert.Contains("echo from the api: 'BaseSampleApi'", ApiResultHelper.GetStandardEchoResult(ApiResultHelper.BaseSampleApiName));

        var result = new ApiValidateResult();
        // No errors means success, and any added error makes it fail.
        Assert.True(result.IsSuccess);
        result.Errors.Add("a");
        result.Errors.Add("b");
        Assert.False(result.IsSuccess);
        // Every error is followed by a newline, including the last one.
        Assert.Equal("a" + Environment.NewLine + "b" + Environment.NewLine, result.GetErrors());
    }
}
