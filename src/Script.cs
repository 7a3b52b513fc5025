using System;
using System.Threading.Tasks;
using EyeAuras.Scripting.Api;
using PoeShared.Scaffolding;
using PoeShared.Services;
using Unity;

public sealed class Script
{
    public IApplicationAccessor app;
    public readonly AuraScriptSandbox Sandbox;

    public Script(object[] submissionArray)
    {
        // Needs at least two slots: this instance goes into slot 0, and slot 1 must hold the
        // sandbox or the cast throws.
        submissionArray[0] = this;
        Sandbox = (AuraScriptSandbox)submissionArray[1];
    }

    public static Task<object> Launch(object[] submissionArray) => new Script(submissionArray).ExecuteAsync();

    public async Task<object> ExecuteAsync()
    {
        try
        {
            Sandbox.Log.Info(ResourceStringTable.Lookup(26891));
            Sandbox.cancellationToken.Register(() => Sandbox.Log.Warn(ResourceStringTable.Lookup(27111))).AddTo(Sandbox.Anchors);
            await ScriptSynchronization.RedirectEntryPoint.RunAsync(Sandbox.GetService<IUnityContainer>(), Sandbox.Log, Sandbox.cancellationToken);
        }
        catch (OperationCanceledException)
        {
            Sandbox.Log.Info(ResourceStringTable.Lookup(27120));
        }
        catch (Exception ex)
        {
            Sandbox.Log.Error(ResourceStringTable.Lookup(27092), ex);
            throw;
        }

        // Reached after both success and cancellation, so the host closes either way; failures are
        // rethrown above and skip this.
        Sandbox.Log.Info(ResourceStringTable.Lookup(27054));
        app = Sandbox.GetService<IApplicationAccessor>();
        app.Exit();
        return null;
    }
}
