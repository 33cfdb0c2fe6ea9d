using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

/// <summary>
/// Replicator style: three monochrome grey-blue hulls sharing one cold white emissive override, no
/// base skin and no navigation-light layers.
/// </summary>
internal static class ReplicatorsSchemes
{
    /// <summary>
    /// Taken from the collection constant so the style can never register under a different
    /// collection name.
    /// </summary>
    public const string Collection = StargateCollection.Name;
    public const string Style = "Replicators";

    /// <summary>
    /// Near-zero saturation at full value keeps the glow close to white; the 205 hue only gives it
    /// a faint cool cast. Shared by all three hulls.
    /// </summary>
    private static readonly RoleOverride ColdWhiteGlow = new(ColorRole.Emissive, hueDegrees: 205f, saturation: 0.05f, value: 1f);

    /// <summary>
    /// Registration order is the order the three variants reach the collection: Swarm, Bug, Human.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Swarm());
        into.Add(Bug());
        into.Add(Human());
    }

    private static SchemeDefinition Swarm()
    {
        // The hue stays within a few degrees of the Bug (212) and Human (208) recipes, so the
        // three variants read as one faction. The single emissive override keeps every glow cold
        // white.
        var recipe = new PaletteRecipe(
            210f, 6f, Harmony.Monochrome,
            0.12f, 0.30f, 0.60f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                ColdWhiteGlow,
            });

        // Layers are listed in application order. The checker and cell-noise pair on armour is the
        // only part that differs between the variants here, and only in scale.
        var layers = new Layer[]
        {
            // Swarm: fine, even, raw-metal block grid - tighter checker and
            // cell-drift fields than the others.
            Common.InteriorDemotion(),
            Layers.Of("block-assembly", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.HullAlt,
                Fields.Checker(scale: 6f), threshold: 0.50f, skin: SkinRole.None, granularity: Granularity.Panel, expendability: 0),
            Layers.Of("cell-drift", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.Shade,
                Fields.CellNoise(scale: 5f), threshold: 0.675f, skin: SkinRole.None, granularity: Granularity.Block, expendability: 1),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.None),
            // No navigation lights: the Replicator swarm is individually expendable,
            // not a signalling military formation - a controlled exception to the
            // nav-light-convention rule, matching the Wraith hulls.
            Common.Lights(SkinRole.None),
        };

        // The accent coverage cap is the same 0.05 on all three Replicator hulls.
        return new SchemeDefinition(
            Collection,
            Style,
            "Swarm",
            "Nanite-scale mass: fine raw grey-blue checkerwork, no finish, cold white emissive. No running lights - the swarm signals nothing.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.None, maxAccentCoverage: 0.05f, layers);
    }

    private static SchemeDefinition Bug()
    {
        // Two degrees warmer and slightly darker in its key than Swarm; the rest of the
        // recipe shape matches.
        var recipe = new PaletteRecipe(
            212f, 6f, Harmony.Monochrome,
            0.14f, 0.28f, 0.62f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                ColdWhiteGlow,
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            // Individual bug: larger, more angular blocks than the swarm's fine reading.
            Layers.Of("block-assembly", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.HullAlt,
                Fields.Checker(scale: 3f), threshold: 0.50f, skin: SkinRole.None, granularity: Granularity.Panel, expendability: 0),
            Layers.Of("cell-drift", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.Shade,
                Fields.CellNoise(scale: 3.5f), threshold: 0.675f, skin: SkinRole.None, granularity: Granularity.Block, expendability: 1),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.None),
            // No navigation lights (same controlled exception as every Replicator hull).
            Common.Lights(SkinRole.None),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Bug",
            "Individual spider-form construct: larger, more angular raw-metal blocks than the swarm reading. No running lights - the swarm signals nothing.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.None, maxAccentCoverage: 0.05f, layers);
    }

    private static SchemeDefinition Human()
    {
        // A wider hue spread (8 against 6) and the highest 0.34 value of the three give the
        // command hull a little more variation.
        var recipe = new PaletteRecipe(
            208f, 8f, Harmony.Monochrome,
            0.16f, 0.34f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                ColdWhiteGlow,
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            // Human-form command hull: the same block lattice at a slightly more
            // refined, denser grid than the bug reading.
            Layers.Of("block-assembly", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.HullAlt,
                Fields.Checker(scale: 4.5f), threshold: 0.50f, skin: SkinRole.None, granularity: Granularity.Panel, expendability: 0),
            Layers.Of("cell-drift", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.Shade,
                Fields.CellNoise(scale: 4f), threshold: 0.675f, skin: SkinRole.None, granularity: Granularity.Block, expendability: 1),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.None),
            // No navigation lights (same controlled exception as every Replicator hull).
            Common.Lights(SkinRole.None),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Human",
            "Assimilated Ancient/human-form command hull: the same raw grey-blue block lattice, smoothed to a slightly finer, denser grid. No running lights - the swarm signals nothing.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.None, maxAccentCoverage: 0.05f, layers);
    }
}
