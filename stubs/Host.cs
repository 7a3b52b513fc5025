// Stand-in for the scripting host, and for the script's hidden strings and entry point.
using log4net;
using log4net.Config;
using PoeShared.Services;
using Unity;

namespace EyeAuras.Scripting.Api
{
    public class AuraScriptSandbox(IApplicationAccessor app, CancellationToken token)
    {
        public ILog Log = LogManager.GetLogger(typeof(Script));
        public CancellationToken cancellationToken = token;
        public List<IDisposable> Anchors = new();
        readonly IUnityContainer container = new UnityContainer().RegisterInstance(app);
        public T GetService<T>() => container.Resolve<T>();
    }
}

namespace PoeShared.Scaffolding
{
    public static class DisposableExtensions
    {
        public static void AddTo(this IDisposable item, List<IDisposable> anchors) => anchors.Add(item);
    }
}

namespace PoeShared.Services
{
    public interface IApplicationAccessor
    {
        void Exit();
    }
}

public class Host : IApplicationAccessor
{
    public bool ExitRequested;

    public void Exit() => ExitRequested = true;

    static async Task Main()
    {
        BasicConfigurator.Configure();
        var cancel = new CancellationTokenSource();
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; cancel.Cancel(); };
        await Script.Launch(new object[] { null, new EyeAuras.Scripting.Api.AuraScriptSandbox(new Host(), cancel.Token) });
    }
}

public static class ResourceStringTable
{
    public static string Lookup(int id) => "#" + id;
}

public static class ScriptSynchronization
{
    public static class RedirectEntryPoint
    {
        public static Task RunAsync(IUnityContainer container, ILog log, CancellationToken token) => Task.Delay(Timeout.Infinite, token);
    }
}
