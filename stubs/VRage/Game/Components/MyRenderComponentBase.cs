// Stand-in for the game's VRage.Game.Components.MyRenderComponentBase: how an entity is drawn; nothing is drawn here.
namespace VRage.Game.Components
{
    public class MyRenderComponentBase
    {
        public bool CastShadows = true;
    }
}
