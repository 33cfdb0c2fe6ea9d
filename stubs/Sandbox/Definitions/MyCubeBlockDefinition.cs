// Stand-in for the game's Sandbox.Definitions.MyCubeBlockDefinition: a block kind, one shared instance per type id and subtype.
using System.Collections.Generic;
using VRage.Game;
using VRage.ObjectBuilders;
using VRage.Utils;

namespace Sandbox.Definitions
{
    public class MyCubeBlockDefinition
    {
        // The game loads its definitions once; here one is made the first time a block names it.
        private static readonly Dictionary<(MyObjectBuilderType, string), MyCubeBlockDefinition> _byId =
            new Dictionary<(MyObjectBuilderType, string), MyCubeBlockDefinition>();

        private MyCubeBlockDefinition(MyDefinitionId id)
        {
            Id = id;
        }

        public MyDefinitionId Id { get; private set; }

        internal static MyCubeBlockDefinition Get(MyObjectBuilderType typeId, string subtypeName)
        {
            subtypeName = subtypeName ?? string.Empty;
            if (!_byId.TryGetValue((typeId, subtypeName), out MyCubeBlockDefinition definition))
            {
                definition = new MyCubeBlockDefinition(new MyDefinitionId(typeId, MyStringHash.GetOrCompute(subtypeName)));
                _byId[(typeId, subtypeName)] = definition;
            }
            return definition;
        }
    }
}
