namespace PaintJob.App.Scheme.Library.Warhammer;

/// <summary>
/// Signature colours and the machinery layer shared by the Warhammer styles; each call returns a
/// new value.
/// </summary>
internal static class WarhammerCommon
{
    // Arterial red on the HullAlt base coat the Blood Angels presets paint with.
    public static RoleOverride BloodAngelsRed() => new(ColorRole.HullAlt, 355f, 0.82f, 0.46f);

    // Polished gold for the trim role: wing chevrons, halo icons and edging.
    public static RoleOverride Gold() => new(ColorRole.Trim, 46f, 0.72f, 0.82f);

    // Duller, browner brass for the trim role of the Navy and Mechanicus hulls.
    public static RoleOverride Brass() => new(ColorRole.Trim, 40f, 0.58f, 0.62f);

    // Mars red on the Mechanicus HullAlt base coat.
    public static RoleOverride MechanicusMarsRed() => new(ColorRole.HullAlt, 8f, 0.78f, 0.40f);

    // Conduits, power and production blocks left bare in metal: sacred workings on display.
    public static Layer ExposedMachinery(SkinRole skin) =>
        Layers.Of("exposed-machinery",
            Masks.Kind(BlockKind.Conveyor, BlockKind.Power, BlockKind.Production, BlockKind.Tool),
            ColorRole.Metal, null, 0.5f, skin, Granularity.Block, true, 0);
}
