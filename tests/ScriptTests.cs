using EyeAuras.Scripting.Api;
using Xunit;

public class ScriptTests
{
    [Fact]
    public async Task RunsUntilCancelledThenAsksToExit()
    {
        var host = new Host();
        var cancel = new CancellationTokenSource();
        var run = Script.Launch(new object[] { null, new AuraScriptSandbox(host, cancel.Token) });
        await Task.Delay(100);
        Assert.False(run.IsCompleted);
        cancel.Cancel();
        Assert.Null(await run);
        Assert.True(host.ExitRequested);
    }
}
