/*
 * Tests three helpers of the client common library with in-memory inputs.
 * EnvironmentVariableValidator gets a fake that answers only user-scope lookups, and is checked on
 * drive labels and on settings nested in mapping JSON. WaitingTask.ExecUntil is driven by counting
 * delegates. It must stop once the condition holds and return false promptly when the token is
 * cancelled mid-interval. On timeout it must hand back the last value produced.
 * HashGenerationHelper.CreateHash is checked against the known SHA-256 digest of "abc", written as
 * uppercase hex.
 */
using System.Diagnostics;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIOClientCommon.Tests;

public class EnvironmentVariableValidatorTests
{
    /// <summary>
    /// User-scope variables as Windows would hold them; the machine scope is empty.
    /// </summary>
    private sealed class UserVariables(Dictionary<string, string> values) : IEnvironmentVariableHelper
    {
        /// <summary>
        /// Unknown names and every non-user scope give null, so a variable set only at machine
        /// level would resolve as unset here.
        /// </summary>
        public string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target) =>
            target == EnvironmentVariableTarget.User && values.TryGetValue(variable, out var v) ? v : null;
    }

    /// <summary>
    /// LONG holds 40 characters, more than the 32-character limit that the label cases expect to be
    /// refused.
    /// </summary>
    private static EnvironmentVariableValidator Validator() =>
        new(new UserVariables(new() { ["DEPT"] = "Sales", ["LONG"] = new string('x', 40) }), new Log());

    [Theory]
    // A known variable is expanded in place.
    [InlineData("[Env:DEPT] Drive", "Sales Drive")]
    // An unset variable becomes empty text.
    [InlineData("Team[Env:NOT_SET_ANYWHERE]", "Team")]
    // Nested variables are refused and the input comes back unchanged.
    [InlineData("[Env:A[Env:DEPT]]", "[Env:A[Env:DEPT]]")]
    // A result longer than 32 characters is refused and the input comes back unchanged.
    [InlineData("[Env:LONG]", "[Env:LONG]")]
    public void ValidateAndReplaceDriveLabel_ExpandsOrReturnsInput(string label, string expected)
    {
        Assert.Equal(expected, Validator().ValidateAndReplaceDriveLabel(label));
    }

    [Fact]
    public void ValidateAndReplaceCloudDriveSettings_ExpandsInsideEachDriveSetting()
    {
        // The placeholder sits inside drives[].driveSetting.data, so the validator has to reach
        // into nested objects.
        var json = "{\"drives\":[{\"driveSetting\":{\"data\":{\"deepLinkFolderPath\":\"Shared/[Env:DEPT]\"}}}]}";

        var result = Validator().ValidateAndReplaceCloudDriveSettings(json);

        Assert.Contains("\"deepLinkFolderPath\":\"Shared/Sales\"", result);
    }
}

public class WaitingTaskTests
{
    [Fact]
    public async Task ExecUntil_StopsOnceTheConditionHolds()
    {
        var calls = 0;

        // The condition first holds on the third call. With a 10 ms interval and a 10 s timeout,
        // the loop should make exactly three calls.
        var ok = await WaitingTask.ExecUntil(() => ++calls == 3, TimeSpan.FromSeconds(10),
            TimeSpan.FromMilliseconds(10), CancellationToken.None);

        Assert.True(ok);
        Assert.Equal(3, calls);
    }

    [Fact]
    public async Task ExecUntil_StopsOnCancellationWithoutThrowing()
    {
        // The token fires after 200 ms, while ExecUntil sleeps through a 10 s interval, so
        // returning within 5 s shows the wait itself is cut short.
        using var cts = new CancellationTokenSource(TimeSpan.FromMilliseconds(200));
        var watch = Stopwatch.StartNew();

        var ok = await WaitingTask.ExecUntil(() => Task.FromResult(false), TimeSpan.FromSeconds(30),
            TimeSpan.FromSeconds(10), cts.Token);

        Assert.False(ok);
        Assert.True(watch.Elapsed < TimeSpan.FromSeconds(5));
    }

    [Fact]
    public async Task ExecUntil_ReturnsTheLastResultOnTimeout()
    {
        var calls = 0;

        // n > 1000 is not reached at a 20 ms interval within 100 ms, so the call times out and
        // returns the counter's latest value, which equals the number of calls made.
        var result = await WaitingTask.ExecUntil(() => ++calls, n => n > 1000, TimeSpan.FromMilliseconds(100),
            TimeSpan.FromMilliseconds(20), CancellationToken.None);

        Assert.Equal(calls, result);
        Assert.InRange(calls, 1, 1000);
    }
}

public class HashGenerationHelperTests
{
    [Fact]
    public void CreateHash_GivesUppercaseSha256Hex()
    {
        Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD",
            HashGenerationHelper.CreateHash("abc"));
    }
}
