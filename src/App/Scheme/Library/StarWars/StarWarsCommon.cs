using VRageMath;

namespace PaintJob.App.Scheme.Library.StarWars;

/// <summary>
/// Marking groups reused by several StarWars styles; each call returns a new array.
/// </summary>
internal static class StarWarsCommon
{
    // Clone trooper markings: a saturated nose flash + waist band in the legion's accent colour, on the
    // bright white plastoid hull. Shared across every 501st/212th/41st/Coruscant Guard variant.
    public static Layer[] LegionFlash(ColorRole role) => new[]
    {
        Layers.Of("legion-nose",
            Masks.And(Masks.Exterior(), Masks.Armor()),
            role, field: Fields.Chevron(Axis.Fore, count: 2f, sweep: 0.4f),
            threshold: 0.81f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 2),
        Common.Band("legion-band", role, Axis.Up, lo: 0.18f, hi: 0.32f, expendability: 1),
    };

    // Mandalorian clan heraldry: a high shoulder band plus a side stripe, in the clan's primary/secondary
    // colours.
    public static Layer[] ClanHeraldry(ColorRole primary, ColorRole secondary) => new[]
    {
        Common.Band("clan-shoulder", primary, Axis.Up, lo: 0.44f, hi: 0.62f, expendability: 2),
        Layers.Of("clan-stripe",
            Masks.And(Masks.Exterior(), Masks.Armor()),
            secondary,
            field: Fields.Ramp(Fields.Stripe(Axis.Right, count: 1f, duty: 0.1f), edge0: 0.55f, edge1: 0.72f),
            threshold: 0.5f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 1),
    };
}
