using PaintJob.App;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using PaintJob.Shared.Plugin;
using VRage.Plugins;

namespace PaintJob;

/// <summary>
/// The class the game loads: builds the services once and drives the app every frame.
/// </summary>
public class Plugin : IPlugin, ICommonPlugin
{
    public IPluginLogger Log { get; private set; }
    public IPluginConfig Config { get; private set; }

    private IPaintApp _app;

    public void Init(object gameInstance)
    {
        Log = new PluginLogger("PaintJob");
        Config = new PluginConfig();
        Common.SetPlugin(this);
        IoC.Init(Log, Config);
        _app = IoC.Resolve<IPaintApp>();
        Log.Info("Loaded");
    }

    public void Update()
    {
        _app?.Update();
    }

    public void Dispose()
    {
        _app?.Dispose();
        _app = null;
    }
}
