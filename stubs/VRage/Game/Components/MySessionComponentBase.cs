// Stand-in for the game's VRage.Game.Components.MySessionComponentBase: a part of the session found through MySession.GetComponent.
namespace VRage.Game.Components
{
    public abstract class MySessionComponentBase
    {
    }
}
