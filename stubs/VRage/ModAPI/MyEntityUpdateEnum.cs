// Stand-in for the game's VRage.ModAPI.MyEntityUpdateEnum: which updates an entity asks for.
using System;

namespace VRage.ModAPI
{
    [Flags]
    public enum MyEntityUpdateEnum
    {
        NONE = 0,
        EACH_FRAME = 1
    }
}
