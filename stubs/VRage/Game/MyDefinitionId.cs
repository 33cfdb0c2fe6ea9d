// Stand-in for the game's VRage.Game.MyDefinitionId: a definition's type id and subtype.
using VRage.ObjectBuilders;
using VRage.Utils;

namespace VRage.Game
{
    public struct MyDefinitionId
    {
        public readonly MyObjectBuilderType TypeId;

        public readonly MyStringHash SubtypeId;

        public MyDefinitionId(MyObjectBuilderType type, MyStringHash subtypeId)
        {
            TypeId = type;
            SubtypeId = subtypeId;
        }

        public string SubtypeName => SubtypeId.String;

        public override string ToString() => TypeId + "/" + SubtypeName;
    }
}
