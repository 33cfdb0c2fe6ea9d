using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;

namespace PaintJob.Shared.Plugin;

/// <summary>What the loaded plug-in shares with the rest of the code through Common.</summary>
public interface ICommonPlugin
{
    IPluginLogger Log { get; }
    IPluginConfig Config { get; }
}
