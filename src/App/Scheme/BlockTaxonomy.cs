/*
 * Sorts a block into a BlockKind from its type id and subtype id, so that callers can treat blocks
 * by role. The type id is checked first, by exact match. Only "CubeBlock" and unlisted type ids go
 * on to subtype matching, which looks for case-insensitive substrings. When a subtype holds
 * several markers, the order of the checks decides which one wins.
 */
using System;

namespace PaintJob.App.Scheme {

    /// <summary>
    /// Maps a composed block type id and subtype id onto a <see cref="BlockKind"/>.
    ///
    /// - WINDOW: "Window" type, or any subtype containing "Window" or "ViewPort"
    /// - HEAVY_ARMOR: "CubeBlock" and subtype contains "Heavy"
    /// - INTERIOR: "CubeBlock" with subtype containing "Interior", "Catwalk",
    ///   "Passage" or "Stairs", or the "Passage" type
    /// - LIGHT_ARMOR: any other "CubeBlock"
    /// - Functional types map to their own kinds; everything else is Other
    /// </summary>
    public static class BlockTaxonomy {

        /// <summary>
        /// Type ids are matched case-sensitively, because C# string switch cases compare exactly.
        /// For example, "cubeblock" matches no case and falls to the default branch.
        /// </summary>
        public static BlockKind Classify(string typeId, string subtypeId) {
            // Normalising here means every later Contains call gets a non-null haystack. A null
            // subtype then acts as one with no markers, so a "CubeBlock" with a null subtype comes
            // out as LightArmor.
            subtypeId = subtypeId ?? string.Empty;

            // A null typeId matches no case and reaches the default branch. From there it can
            // still become Window if its subtype carries a window marker.
            switch (typeId) {
                case "CubeBlock":
                    return ClassifyCubeBlock(subtypeId);
                case "Window":
                    return BlockKind.Window;
                case "Thrust":
                    return BlockKind.Thruster;
                case "Cockpit":
                    return BlockKind.Cockpit;
                case "RemoteControl":
                case "PassengerSeat":
                case "CryoChamber":
                    return BlockKind.Control;
                case "SpotLight":
                case "InteriorLight":
                case "Searchlight":
                case "ReflectorLight":
                    return BlockKind.Light;
                case "Warhead":
                case "InteriorTurret":
                case "LargeGatlingTurret":
                case "LargeMissileTurret":
                case "SmallGatlingGun":
                case "SmallMissileLauncher":
                case "Decoy":
                    return BlockKind.Weapon;
                case "Beacon":
                case "RadioAntenna":
                case "LaserAntenna":
                    return BlockKind.Antenna;
                case "ShipConnector":
                case "ConveyorSorter":
                case "ConveyorConnector":
                case "Conveyor":
                    return BlockKind.Conveyor;
                case "Reactor":
                case "HydrogenEngine":
                case "BatteryBlock":
                case "SolarPanel":
                case "Gyro":
                    return BlockKind.Power;
                case "Assembler":
                case "OxygenGenerator":
                case "Refinery":
                    return BlockKind.Production;
                case "GasTank":
                case "CargoContainer":
                case "OxygenTank":
                    return BlockKind.Cargo;
                case "ShipGrinder":
                case "Drill":
                case "ShipWelder":
                    return BlockKind.Tool;
                case "AirtightHangarDoor":
                case "AdvancedDoor":
                case "Door":
                    return BlockKind.Door;
                case "MagneticPlate":
                case "LandingGear":
                    return BlockKind.Gear;
                case "MotorSuspension":
                case "Wheel":
                    return BlockKind.Wheel;
                case "Passage":
                    return BlockKind.Interior;
                case "TextPanel":
                    return BlockKind.Decorative;
                default:
                    // Subtype markers are only consulted for type ids that are not listed above. A
                    // "Thrust" block whose subtype contains "Window" stays Thruster, while an
                    // unlisted type with "ViewPort" in its subtype becomes Window.
                    return HasWindowMarker(subtypeId) ? BlockKind.Window : BlockKind.Other;
            }
        }

        /// <summary>
        /// The checks run in a fixed order: window markers, then "Heavy", then the interior
        /// markers, then the LightArmor fallback. A subtype containing both "Heavy" and "Catwalk"
        /// is therefore HeavyArmor, and one containing both "Heavy" and "Window" is Window.
        /// </summary>
        private static BlockKind ClassifyCubeBlock(string subtypeId) {
            if (HasWindowMarker(subtypeId)) {
                return BlockKind.Window;
            }
            if (Contains(subtypeId, "Heavy")) {
                return BlockKind.HeavyArmor;
            }
            // Any one of the four markers is enough, so "Stairs" alone gives Interior.
            if (Contains(subtypeId, "Interior") || Contains(subtypeId, "Catwalk")
                || Contains(subtypeId, "Passage") || Contains(subtypeId, "Stairs")) {
                return BlockKind.Interior;
            }
            return BlockKind.LightArmor;
        }

        /// <summary>
        /// This method is used both for CubeBlock subtypes and in the default branch of Classify,
        /// so both paths recognise the same two markers.
        /// </summary>
        private static bool HasWindowMarker(string subtypeId) {
            return Contains(subtypeId, "Window") || Contains(subtypeId, "ViewPort");
        }

        /// <summary>
        /// The haystack must not be null. Every caller passes the subtype that Classify has already
        /// normalised.
        /// </summary>
        private static bool Contains(string haystack, string needle) {
            // Ordinal, never culture-sensitive: IndexOf(string) uses the
            // current culture, where Turkish I collation and Swedish ligature
            // ignorable rules break ASCII substring matching.
            return haystack.IndexOf(needle, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
