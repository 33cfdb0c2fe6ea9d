namespace PaintJob.App.Scheme {
    // The twelve palette roles, in the order PaletteBuilder fills them. A role's value indexes
    // the palette and the compiler's coverage array, so the count must stay 12.
    public enum ColorRole : byte {
        Hull,
        HullAlt,
        Shade,
        Trim,
        Accent,
        AccentAlt,
        Warning,
        Metal,
        MetalShadow,
        MetalHighlight,
        Emissive,
        Glass,

        // Other names the library uses for the same roles.
        Base = Hull,
        Dark = Shade,
        Light = HullAlt,
    }

    // Surface treatments, in SkinCatalog's table order; SkinFidelity's rows and WearStack's
    // table are indexed by the byte value, so Derelict must stay the last of the 15.
    public enum SkinRole : byte {
        Keep,        // leave the block's skin as it is
        None,        // plain paint, no skin
        Hull,
        HullWorn,
        HullRusty,
        HullWartorn,
        Industrial,
        Composite,
        Camo,
        Ceramic,
        Alpine,
        Foliage,
        NeonStrip,
        Kit,
        Derelict,

        // The library's names for the same skins.
        Plain = None,
        HighContrast = None,
        Clean = Hull,
        Weathered = HullWorn,
        Rusted = HullRusty,
        Heavy = HullWartorn,
        Carbon = Composite,
        Armored = Ceramic,
        Frozen = Alpine,
        Organic = Foliage,
        Neon = NeonStrip,
        Luxury = Kit,
        RustHeavy = Derelict,
    }

    // How the other hues follow the base hue (PaletteBuilder.HarmonySlots).
    public enum Harmony : byte {
        Monochrome,
        Analogous,
        Complementary,
        SplitComplementary,
        Triad,
        Tetrad,
    }

    // Where a layer evaluates: each block on its own, or once per panel at its centre.
    public enum Granularity : byte {
        Block,
        Panel,
    }

    // Wear tiers, lightest first; WearStack's table is indexed by the byte value.
    public enum Wear : byte {
        Factory,
        Serviced,
        Worn,
        Battered,
    }

    // The ship's own axes (ShipFrame): beam, deck and length.
    public enum Axis : byte {
        Right,
        Up,
        Fore,
    }

    // The six cube faces; FaceBits.Of shifts 1 by the value, so the order must stay.
    public enum Face : byte {
        Right,
        Left,
        Up,
        Down,
        Fore,
        Aft,
    }

    // What a block is, as BlockTaxonomy reads it from its type and subtype ids.
    public enum BlockKind : byte {
        LightArmor,
        HeavyArmor,
        Window,
        Interior,
        Thruster,
        Cockpit,
        Control,
        Light,
        Weapon,
        Antenna,
        Conveyor,
        Power,
        Production,
        Cargo,
        Tool,
        Door,
        Gear,
        Wheel,
        Decorative,
        Other,
    }

    // How much a skin lets the authored colour through (SkinFidelity.Authority).
    public enum ColorAuthority : byte {
        Faithful,
        Washed,
        Overriding,
    }
}
