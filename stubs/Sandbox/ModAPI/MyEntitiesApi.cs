// Stand-in for the game's entity API behind MyAPIGateway.Entities: grids made from builders, added to and found in the world.
using System.Collections.Generic;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.ModAPI
{
    internal class MyEntitiesApi : IMyEntities
    {
        public void RemapObjectBuilder(MyObjectBuilder_EntityBase objectBuilder)
        {
            objectBuilder.EntityId = MyEntities.NextId();
        }

        /// <summary>Only grid builders make an entity; an id of 0 or one already in the world is replaced by a new one.</summary>
        public IMyEntity CreateFromObjectBuilder(MyObjectBuilder_EntityBase objectBuilder)
        {
            if (!(objectBuilder is MyObjectBuilder_CubeGrid gridBuilder))
            {
                return null;
            }

            MyCubeGrid grid = MyCubeGrid.FromObjectBuilder(gridBuilder);
            if (grid.EntityId == 0 || MyEntities.IsIdUsed(grid.EntityId))
            {
                grid.EntityId = MyEntities.NextId();
            }
            return grid;
        }

        public void AddEntity(IMyEntity entity, bool insertIntoScene = true)
        {
            MyEntities.Add((MyEntity)entity);
        }

        public List<IMyEntity> GetTopMostEntitiesInSphere(ref BoundingSphereD boundingSphere)
        {
            var found = new List<IMyEntity>();
            foreach (MyEntity e in MyEntities.All)
            {
                bool touches = e is MyCubeGrid grid
                    ? grid.Touches(boundingSphere)
                    : Vector3D.Distance(e.WorldMatrix.Translation, boundingSphere.Center) <= boundingSphere.Radius;
                if (touches)
                {
                    found.Add(e);
                }
            }
            return found;
        }
    }
}
