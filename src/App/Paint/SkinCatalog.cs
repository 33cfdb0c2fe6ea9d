using System;
using System.Collections.Generic;
using PaintJob.App.Scheme;
using Sandbox.Game;
using Sandbox.Game.Multiplayer;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using VRage.Utils;

namespace PaintJob.App.Paint
{

    // Resolves semantic skin roles to skin subtypes, defensively: a skin may be
    // missing or unowned, so every resolution falls back to NullOrEmpty.
    // Reflection-free; failures degrade to the fallback, never throw.
    public sealed class SkinCatalog
    {

        /// <summary>
        /// Results are cached per role, including NullOrEmpty. A role that resolved to nothing
        /// stays unresolved until the session changes.
        /// </summary>
        private readonly Dictionary<SkinRole, MyStringHash> _cache = new Dictionary<SkinRole, MyStringHash>();
        // Session the cached entries belong to. A new world starts owning nothing,
        // so every resolution is redone rather than trusting the previous session.
        private MySession _cachedSession;

        // Resolves a role to a skin the local player actually OWNS.
        //
        // Ownership gates the roles: the role's candidates are tried in order and
        // the first owned one wins; if none are owned, the role resolves to
        // NullOrEmpty.
        public MyStringHash Resolve(SkinRole role)
        {
            // Keep means the skin is left untouched. Callers must filter it out before asking for
            // a skin.
            if (role == SkinRole.Keep)
            {
                throw new InvalidOperationException(
                    "SkinRole.Keep must never reach the applier as a skin write.");
            }

            if (role == SkinRole.None)
            {
                return MyStringHash.NullOrEmpty;
            }

            // Not owned at construction: the session can be null. Resolution is
            // cached while a session is running and redone for a new one.
            if (!ReferenceEquals(MySession.Static, _cachedSession))
            {
                _cache.Clear();
                _cachedSession = MySession.Static;
            }

            MyStringHash candidate;
            if (_cache.TryGetValue(role, out candidate))
            {
                return candidate;
            }

            // While MySession.Static is null, both references are null, so the cache is kept.
            // Roles resolved then come back NullOrEmpty because there is no inventory, and they
            // stay cached until a session appears.
            MyStringHash resolved = ResolveUncached(role);
            _cache[role] = resolved;
            return resolved;
        }

        private static MyStringHash ResolveUncached(SkinRole role)
        {
            MySessionComponentGameInventory inventory = TryGetInventory();

            // No inventory: nothing is owned, so there is no safe skin to offer.
            if (inventory == null)
            {
                return MyStringHash.NullOrEmpty;
            }

            // The table is indexed by the enum value. Any role above Derelict would be out of
            // range.
            string[] candidates = CandidatesByRole[(int)role];

            foreach (string name in candidates)
            {
                try
                {
                    MyStringHash sub = MyStringHash.GetOrCompute(name);
                    // Ownership is checked for the local player (Sync.MyId) only.
                    if (inventory.HasItem(sub, Sync.MyId))
                    {
                        return sub;
                    }
                }
                catch
                {
                    // A failed lookup is treated as "nothing owned", not an exception.
                    return MyStringHash.NullOrEmpty;
                }
            }

            return MyStringHash.NullOrEmpty;
        }

        private static MySessionComponentGameInventory TryGetInventory()
        {
            try
            {
                return MySession.Static?.GetComponent<MySessionComponentGameInventory>();
            }
            catch
            {
                return null;
            }
        }

        // Candidate skin names per SkinRole, in order of preference. Resolve
        // ownership-checks each name in order and takes the first one the player owns.
        private static readonly string[][] CandidatesByRole = BuildCandidateTable();

        private static string[][] BuildCandidateTable()
        {
            // The length is Derelict + 1, so Derelict must stay the highest SkinRole value.
            var table = new string[(int)SkinRole.Derelict + 1][];

            table[(int)SkinRole.Keep] = Array.Empty<string>();
            table[(int)SkinRole.None] = Array.Empty<string>();

            table[(int)SkinRole.Hull] = new[]
            {
                "Clean_Armor",
            };

            table[(int)SkinRole.HullWorn] = new[]
            {
                "Battered_Armor",
            };

            table[(int)SkinRole.HullRusty] = new[]
            {
                "Rusty_Armor",
            };

            // Order sets the fallback. If Wartorn is not owned, the HullWorn skin is used. The
            // same applies to Ceramic, Foliage and Derelict.
            table[(int)SkinRole.HullWartorn] = new[]
            {
                "Wartorn",
                "Battered_Armor",
            };

            table[(int)SkinRole.Industrial] = new[]
            {
                "Corrugated",
            };

            table[(int)SkinRole.Composite] = new[]
            {
                "CarbonFibre_Armor",
            };

            table[(int)SkinRole.Camo] = new[]
            {
                "WoodlandCamo_Armor",
                "DigitalCamouflage_Armor",
                "CowMooFlage_Armor",
            };

            table[(int)SkinRole.Ceramic] = new[]
            {
                "Concrete_Armor",
                "Corrugated",
            };

            table[(int)SkinRole.Alpine] = new[]
            {
                "Frozen_Armor",
            };

            table[(int)SkinRole.Foliage] = new[]
            {
                "Mossy_Armor",
                "Wood_Armor",
            };

            table[(int)SkinRole.NeonStrip] = new[]
            {
                "Neon_Colorable_Lights",
                "Neon_Colorable_Surface",
            };

            table[(int)SkinRole.Kit] = new[]
            {
                "Glamour_Armor",
            };

            table[(int)SkinRole.Derelict] = new[]
            {
                "Heavy_Rust_Armor",
                "RustNonColorable_Armor",
            };

            return table;
        }
    }
}
