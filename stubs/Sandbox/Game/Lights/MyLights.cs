// Stand-in for the game's Sandbox.Game.Lights.MyLights: nothing is lit; the lights handed out
// and not yet removed are kept in Active for the host to read.
using System.Collections.Generic;

namespace Sandbox.Game.Lights
{
    public static class MyLights
    {
        /// <summary>
        /// Lights added and not removed, in the order they were added (host-facing).
        /// </summary>
        public static readonly List<MyLight> Active = new List<MyLight>();

        public static MyLight AddLight()
        {
            var light = new MyLight();
            Active.Add(light);
            return light;
        }

        public static void RemoveLight(MyLight light)
        {
            Active.Remove(light);
        }
    }
}
