// Stand-in for the game's VRage.Game.Entity.MyEntity: an entity with an id, a name, a placement and its components.
using Sandbox.Game.Entities;
using VRage.Game.Components;
using VRage.ModAPI;
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game.Entity
{
    public class MyEntity : IMyEntity
    {
        public MyEntity()
        {
            PositionComp = new MyPositionComponentBase();
            Render = new MyRenderComponentBase();
        }

        public long EntityId { get; internal set; }

        public string DisplayName { get; set; }

        public MyPositionComponentBase PositionComp { get; private set; }

        /// <summary>Null means the entity has no physics.</summary>
        public MyPhysicsComponentBase Physics { get; set; }

        public MyRenderComponentBase Render { get; private set; }

        /// <summary>False keeps the entity out of the world save.</summary>
        public bool Save { get; set; } = true;

        public MyEntityUpdateEnum NeedsUpdate { get; set; }

        public bool MarkedForClose { get; private set; }

        public bool Closed { get; private set; }

        public MatrixD WorldMatrix
        {
            get => PositionComp.WorldMatrix;
            set => PositionComp.WorldMatrix = value;
        }

        /// <summary>Closes the entity and takes it out of the world.</summary>
        public void Close()
        {
            MarkedForClose = true;
            Closed = true;
            MyEntities.Remove(this);
        }

        public virtual MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false)
        {
            return new MyObjectBuilder_EntityBase { EntityId = EntityId, DisplayName = DisplayName, WorldMatrix = WorldMatrix };
        }
    }
}
