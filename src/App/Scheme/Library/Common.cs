/*
 * Supplies the layer and override builders that the Classic styles share. Each builder wraps one
 * Layers.Of call with a fixed name, mask, color role, field, threshold, skin, granularity, flag
 * and expendability. Pattern builders restrict themselves to exterior armor, while the block-kind
 * builders select by BlockKind. NavGreenOverride and the two nav layers work as a set: the Alien
 * schemes pass the override in their recipe and add both layers at the end.
 */
using VRageMath;

namespace PaintJob.App.Scheme.Library
{
    // Shared layer builders for the Classic collection's library styles.

    static class Common
    {
        // The nav-light red hue, in degrees.
        public const float NavRedHueDegrees = 355f;

        // Interior blocks take the dark role.
        public static Layer InteriorDemotion()
        {
            // Passes no field, like every mask-only builder in this class, and keeps the block's
            // skin.
            return Layers.Of(
                "interior",
                Masks.Interior(),
                ColorRole.Dark,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        // A deterministic per-panel pick of alternate hull panels.
        public static Layer PanelVariation(float fraction = 0.3f, SkinRole skin = SkinRole.Keep)
        {
            // Works at Panel granularity rather than Block. The fraction goes to PanelPick, while
            // the layer threshold stays at 0.5.
            return Layers.Of(
                "panels",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt,
                Fields.PanelPick(fraction, 0u),
                0.5f,
                skin,
                Granularity.Panel,
                true,
                0);
        }

        // Noise-thresholded alternate hull blotches.
        public static Layer CamoBlotches(
            float scale,
            float threshold,
            SkinRole skin = SkinRole.Keep)
        {
            // The caller's threshold replaces the usual 0.5; Alien's Organic passes 0.5 for both
            // scale and threshold.
            return Layers.Of(
                "camo",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt,
                Fields.Noise(scale, 3),
                threshold,
                skin,
                Granularity.Block,
                true,
                0);
        }

        // Scattered cells of heavy rust on the exterior armor.
        public static Layer RustPatches(float cellFraction = 0.08f, float cellScale = 4f)
        {
            // The parameters are declared fraction first, but CellPick takes scale first, so the
            // call reverses their order. The defaults give CellPick(4, 0.08).
            return Layers.Of(
                "rust-patches",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt,
                Fields.CellPick(cellScale, cellFraction),
                0.5f,
                SkinRole.RustHeavy,
                Granularity.Block,
                true,
                0);
        }

        public static Layer ShadeBelly()
        {
            // Matches on the Down face bit alone, with no exterior or armor restriction.
            // WearStack's belly layer, by contrast, ANDs exterior and armor with the same facing.
            return Layers.Of(
                "shade-belly",
                Masks.Facing(FaceBits.Down),
                ColorRole.Shade,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        public static Layer LightDeck()
        {
            return Layers.Of(
                "light-deck",
                Masks.Facing(FaceBits.Up),
                ColorRole.Light,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        // Trim along the exterior edges.
        public static Layer SilhouetteTrim()
        {
            // Differs from EmissiveTrim only in its Edges argument (3 here, 4 there), its role and
            // its expendability.
            return Layers.Of(
                "trim",
                Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Trim,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        public static Layer Thrusters(SkinRole skin = SkinRole.Keep)
        {
            return Layers.Of(
                "thrusters",
                Masks.Kind(BlockKind.Thruster),
                ColorRole.Metal,
                null,
                0.5f,
                skin,
                Granularity.Block,
                true,
                0);
        }

        public static Layer Weapons()
        {
            return Layers.Of(
                "weapons",
                Masks.Kind(BlockKind.Weapon),
                ColorRole.Dark,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        public static Layer Windows()
        {
            return Layers.Of(
                "windows",
                Masks.Kind(BlockKind.Window),
                ColorRole.Glass,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                0);
        }

        public static Layer Lights(SkinRole skin = SkinRole.Keep)
        {
            // Lights and antennas both take Emissive. The nav layers narrow the selection to Light
            // alone, so antennas at the sides are not repainted red or green.
            return Layers.Of(
                "lights",
                Masks.Kind(BlockKind.Light, BlockKind.Antenna),
                ColorRole.Emissive,
                null,
                0.5f,
                skin,
                Granularity.Block,
                true,
                0);
        }

        // Emissive strips along the exterior edges, above the plain layers.
        public static Layer EmissiveTrim()
        {
            // Its expendability of 2 is the only nonzero value among the fixed builders; the
            // pattern builders below take expendability as a parameter.
            return Layers.Of(
                "emissive-trim",
                Masks.And(Masks.Exterior(), Masks.Edges(4)),
                ColorRole.Emissive,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                2);
        }

        public static Layer Cockpit(SkinRole skin = SkinRole.Keep)
        {
            return Layers.Of(
                "cockpit",
                Masks.Kind(BlockKind.Cockpit, BlockKind.Control),
                ColorRole.Trim,
                null,
                0.5f,
                skin,
                Granularity.Block,
                true,
                0);
        }

        // The starboard nav green.
        public static RoleOverride NavGreenOverride()
        {
            // Targets AccentAlt, the same role that NavStarboardGreen paints.
            return new RoleOverride(ColorRole.AccentAlt, 130f, 0.7f, 0.55f);
        }

        // Nav lights: port red, starboard green, picked by position along the right axis.
        public static Layer NavPortRed()
        {
            // Port covers Right-axis positions from -1.0 to -0.35 and starboard covers 0.35 to
            // 1.0. Lights between -0.35 and 0.35 match neither nav layer. These two nav builders
            // are the only ones here that pass false as the eighth argument.
            return Layers.Of(
                "nav-port",
                Masks.And(Masks.Kind(BlockKind.Light), Masks.Band(Axis.Right, -1.0f, -0.35f)),
                ColorRole.Warning,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                false,
                0);
        }

        public static Layer NavStarboardGreen()
        {
            return Layers.Of(
                "nav-starboard",
                Masks.And(Masks.Kind(BlockKind.Light), Masks.Band(Axis.Right, 0.35f, 1.0f)),
                ColorRole.AccentAlt,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                false,
                0);
        }

        // Alternating bands along one axis with a duty and skew.
        public static Layer Stripe(string name, ColorRole role, Axis axis, float count, float duty, float skew, int expendability = 2)
        {
            // Puts the pattern in the field over exterior armor, with duty and skew passed
            // straight to Fields.Stripe; default expendability is 2.
            return Layers.Of(
                name,
                Masks.And(Masks.Exterior(), Masks.Armor()),
                role,
                Fields.Stripe(axis, count, duty, skew),
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                expendability);
        }

        public static Layer Chevron(string name, ColorRole role, Axis axis, float count, float sweep, int expendability = 2)
        {
            // Same mask and defaults as Stripe, but Fields.Chevron takes a sweep instead of a duty
            // and skew.
            return Layers.Of(
                name,
                Masks.And(Masks.Exterior(), Masks.Armor()),
                role,
                Fields.Chevron(axis, count, sweep),
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                expendability);
        }

        public static Layer Band(string name, ColorRole role, Axis axis, float lo, float hi, int expendability = 1)
        {
            // Unlike Stripe, Chevron and Radial, the band is built as a third mask term rather
            // than a field, and its default expendability is 1. Alien's Ancient uses it for a
            // narrow band from -0.08 to 0.08.
            return Layers.Of(
                name,
                Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(axis, lo, hi)),
                role,
                null,
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                expendability);
        }

        public static Layer Radial(
            string name,
            ColorRole role,
            VRageMath.Vector3 center,
            float radius,
            int expendability = 2)
        {
            // The Radial field takes the given center and radius; both Alien schemes that use it
            // pass the origin.
            return Layers.Of(
                name,
                Masks.And(Masks.Exterior(), Masks.Armor()),
                role,
                Fields.Radial(center, radius),
                0.5f,
                SkinRole.Keep,
                Granularity.Block,
                true,
                expendability);
        }
    }
}
