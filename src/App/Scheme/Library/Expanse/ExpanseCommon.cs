namespace PaintJob.App.Scheme.Library.Expanse;

using VRageMath;


// Expanse-scheme helpers that don't belong in the shared `Common` library.
internal static class ExpanseCommon
{
    /// <summary>
    /// A radial field ramped with a feather of 0.15 gives the disc a soft edge.
    /// </summary>
    private static IField Disc(Vector3 center, float radius) =>
        Fields.Ramp(Fields.Radial(center, radius), edge0: 0.15f, edge1: 0.5f);

    // A feathered disc split along the Up axis: the upper half and the lower
    // half are separate layers, so each half can carry its own role.
    public static Layer SplitBadgeUpper(string name, ColorRole role, Vector3 center, float radius, int expendability = 2) =>
        Layers.Of(
            name: name + "-upper",
            mask: Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Up, 0f, 1f)),
            role: role,
            field: Disc(center, radius),
            threshold: 0.5f,
            skin: SkinRole.Keep,
            granularity: Granularity.Block,
            mirror: true,
            expendability: expendability);

    /// <summary>
    /// This matches SplitBadgeUpper apart from the band and the name suffix. Pass both the same
    /// centre and radius, or the halves won't line up.
    /// </summary>
    public static Layer SplitBadgeLower(string name, ColorRole role, Vector3 center, float radius, int expendability = 2) =>
        Layers.Of(
            name: name + "-lower",
            mask: Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Up, -1f, 0f)),
            role: role,
            field: Disc(center, radius),
            threshold: 0.5f,
            skin: SkinRole.Keep,
            granularity: Granularity.Block,
            mirror: true,
            expendability: expendability);
}
