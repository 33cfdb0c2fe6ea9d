// Stand-in for the game's VRage.Game.MyCubeSize: large (2.5 m) or small (0.5 m) grid cells.
namespace VRage.Game
{
    public enum MyCubeSize : byte
    {
        Large = 0,
        Small = 1
    }
}
