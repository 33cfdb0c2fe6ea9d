// Stand-in for the game's VRage.Game.Components.MyPhysicsComponentBase: an entity's physics body, here only its switch.
namespace VRage.Game.Components
{
    public class MyPhysicsComponentBase
    {
        public bool Enabled = true;
    }
}
