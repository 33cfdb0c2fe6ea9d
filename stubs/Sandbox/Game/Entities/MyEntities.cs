// Stand-in for the game's Sandbox.Game.Entities.MyEntities: the entities in the world and the ids they get.
using System.Collections.Generic;
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    internal static class MyEntities
    {
        private static readonly List<MyEntity> _entities = new List<MyEntity>();
        private static long _lastId = 1000;

        public static IReadOnlyList<MyEntity> All => _entities;

        public static long NextId() => ++_lastId;

        public static bool IsIdUsed(long id)
        {
            foreach (MyEntity e in _entities)
            {
                if (e.EntityId == id)
                {
                    return true;
                }
            }
            return false;
        }

        public static void Add(MyEntity entity)
        {
            if (!_entities.Contains(entity))
            {
                _entities.Add(entity);
            }
        }

        public static void Remove(MyEntity entity)
        {
            _entities.Remove(entity);
        }

        /// <summary>Empties the world and restarts the ids, so every new world numbers its entities alike.</summary>
        public static void Reset()
        {
            _entities.Clear();
            _lastId = 1000;
        }
    }
}
