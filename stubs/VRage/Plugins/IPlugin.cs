// Stand-in for the game's VRage.Plugins.IPlugin: what the game loads from a plug-in and calls every frame.
using System;

namespace VRage.Plugins
{
    public interface IPlugin : IDisposable
    {
        void Init(object gameInstance);

        void Update();
    }
}
