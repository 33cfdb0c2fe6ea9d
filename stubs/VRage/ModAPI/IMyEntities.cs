// Stand-in for the game's VRage.ModAPI.IMyEntities: creating, adding and finding entities.
using System.Collections.Generic;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.ModAPI
{
    public interface IMyEntities
    {
        /// <summary>Gives the builder a fresh entity id, so a copy made from it shares no id with its source.</summary>
        void RemapObjectBuilder(MyObjectBuilder_EntityBase objectBuilder);

        /// <summary>Creates the entity the builder describes; it is not in the world until AddEntity.</summary>
        IMyEntity CreateFromObjectBuilder(MyObjectBuilder_EntityBase objectBuilder);

        void AddEntity(IMyEntity entity, bool insertIntoScene = true);

        /// <summary>Top-most entities whose bounds touch the sphere.</summary>
        List<IMyEntity> GetTopMostEntitiesInSphere(ref BoundingSphereD boundingSphere);
    }
}
