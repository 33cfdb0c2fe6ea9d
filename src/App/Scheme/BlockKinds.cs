namespace PaintJob.App.Scheme
{
    // Dispatch groupings over BlockKind.
    public static class BlockKinds
    {
        // True for the light and heavy armor block kinds.
        public static bool IsArmor(BlockKind kind)
        {
            // Every other kind, including windows and thrusters, counts as non-armor.
            return kind == BlockKind.LightArmor || kind == BlockKind.HeavyArmor;
        }
    }
}
