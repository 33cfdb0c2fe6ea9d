/*
 * Precomputes one wear layer array for every pairing of wear tier and base skin, indexed by their
 * byte values, and hands out the cached arrays. Each stack starts with scattered structural
 * plating in a partner skin. It then adds belly, nose, exhaust, replaced, torn and edge layers
 * whose skins are picked relative to the base skin. DefaultFor chooses a tier from the base skin
 * alone.
 */
namespace PaintJob.App.Scheme
{
    // The stacked wear tiers - Serviced, Worn, Battered - as a fixed layer table indexed by wear
    // tier and scheme base skin. Any other tier gets the structural plating alone.
    public static class WearStack
    {
        // Where the nose and exhaust bands begin along the fore axis.
        const float EndBand = 0.6f;

        /// <summary>
        /// Stacks are built for wear byte values 0 to 3; For treats any value at or above this as
        /// out of range.
        /// </summary>
        const int WearCount = 4;

        /// <summary>
        /// Equals the fifteen rows of SkinFidelity's table, which holds one row per skin role byte
        /// value.
        /// </summary>
        const int SkinCount = 15;

        /// <summary>
        /// Returns the shared cached array itself, so every caller sees the same instance and none
        /// may modify it.
        /// </summary>
        public static Layer[] For(Wear wear, SkinRole baseSkin)
        {
            int wearIndex = (byte)wear;
            int skinIndex = (byte)baseSkin;

            // Out-of-range values fall back to the stack built for wear 0 and skin 0.
            if (wearIndex < 0 || wearIndex >= WearCount || skinIndex < 0 || skinIndex >= SkinCount)
            {
                return Stacks[0];
            }

            // Stacks are stored row by row per wear tier: wear 2 with skin 5 reads index 2 * 15 +
            // 5 = 35.
            return Stacks[wearIndex * SkinCount + skinIndex];
        }

        static Layer[][] BuildStacks()
        {
            // Builds 4 * 15 = 60 stacks, once, through the Stacks initializer.
            var stacks = new Layer[WearCount * SkinCount][];

            for (int w = 0; w < WearCount; w++)
            {
                for (int s = 0; s < SkinCount; s++)
                {
                    stacks[w * SkinCount + s] = Build((Wear)(byte)w, (SkinRole)(byte)s);
                }
            }

            return stacks;
        }

        static Layer[] Build(Wear wear, SkinRole baseSkin)
        {
            var plating = StructuralPlating(baseSkin);

            SkinRole light = LightWear(baseSkin);
            SkinRole deep = DeepWear(baseSkin);
            SkinRole grime = Grime(baseSkin);

            // The tiers escalate. Serviced adds 2 layers over plating, Worn 5 and Battered 6.
            // Battered uses grime on the belly, adds torn plating and cuts replaced plating from
            // 0.12 to 0.08.
            switch (wear)
            {
                case Wear.Serviced:
                    return new[]
                    {
                        plating,
                        ExhaustScorch(light),
                        Scuff(light),
                    };

                case Wear.Worn:
                    return new[]
                    {
                        plating,
                        Belly(light),
                        LeadingEdge(light),
                        ExhaustScorch(deep),
                        ReplacedPlating(0.12f),
                        Scuff(deep),
                    };

                case Wear.Battered:
                    return new[]
                    {
                        plating,
                        Belly(grime),
                        LeadingEdge(deep),
                        ExhaustScorch(deep),
                        TornPlating(0.18f, deep),
                        ReplacedPlating(0.08f),
                        Scuff(deep),
                    };

                default:
                    return new[] { plating };
            }
        }

        static SkinRole LightWear(SkinRole baseSkin)
        {
            // LightWear, DeepWear and Grime each return a skin different from their input. Here,
            // Weathered gives Heavy and any other base gives Weathered.
            return baseSkin == SkinRole.Weathered ? SkinRole.Heavy : SkinRole.Weathered;
        }

        static SkinRole DeepWear(SkinRole baseSkin)
        {
            // Heavy and Weathered bases get Rusted; every other base, Rusted included, gets Heavy.
            return baseSkin == SkinRole.Heavy || baseSkin == SkinRole.Weathered
                ? SkinRole.Rusted
                : SkinRole.Heavy;
        }

        static SkinRole Grime(SkinRole baseSkin)
        {
            return baseSkin == SkinRole.Rusted ? SkinRole.Heavy : SkinRole.Rusted;
        }

        public static Wear DefaultFor(SkinRole baseSkin)
        {
            // Skins not listed, such as Armored or HighContrast, fall to Serviced.
            switch (baseSkin)
            {
                case SkinRole.Clean:
                case SkinRole.Carbon:
                case SkinRole.Frozen:
                case SkinRole.Organic:
                case SkinRole.Neon:
                case SkinRole.Luxury:
                    return Wear.Factory;

                case SkinRole.Weathered:
                    return Wear.Worn;

                case SkinRole.Rusted:
                case SkinRole.Heavy:
                case SkinRole.RustHeavy:
                    return Wear.Battered;

                default:
                    return Wear.Serviced;
            }
        }

        static Layer StructuralPlating(SkinRole baseSkin)
        {
            return Layers.Skin(
                "plating",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                PlatingPartner(baseSkin),
                Fields.PanelPick(0.22f, PlatingSalt),
                0.5f,
                Granularity.Panel,
                true);
        }

        // The skin scattered armor panels take next to the base skin.
        static SkinRole PlatingPartner(SkinRole baseSkin)
        {
            // Armored maps to Clean and every unlisted skin maps to Armored, so the partner never
            // equals the base skin.
            switch (baseSkin)
            {
                case SkinRole.Armored:
                case SkinRole.Industrial:
                case SkinRole.Frozen:
                case SkinRole.Organic:
                case SkinRole.Luxury:
                    return SkinRole.Clean;

                default:
                    return SkinRole.Armored;
            }
        }

        // The underside ages as wear.
        static Layer Belly(SkinRole skin)
        {
            return Layers.Skin(
                "wear-belly",
                Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Facing(FaceBits.Down)),
                skin,
                null,
                0.5f,
                Granularity.Block,
                true);
        }

        static Layer LeadingEdge(SkinRole skin)
        {
            // The nose band covers 0.6 to 1.0 on the fore axis, and ExhaustScorch covers the
            // mirrored -1.0 to -0.6. Positions between -0.6 and 0.6 get neither layer.
            return Layers.Skin(
                "wear-nose",
                Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Fore, EndBand, 1.0f)),
                skin,
                null,
                0.5f,
                Granularity.Block,
                true);
        }

        static Layer ExhaustScorch(SkinRole skin)
        {
            return Layers.Skin(
                "wear-exhaust",
                Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Fore, -1.0f, -EndBand)),
                skin,
                null,
                0.5f,
                Granularity.Block,
                true);
        }

        static Layer Scuff(SkinRole skin)
        {
            return Layers.Skin(
                "wear-scuff",
                Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Edges(3)),
                skin,
                null,
                0.5f,
                Granularity.Block,
                true);
        }

        static Layer ReplacedPlating(float fraction)
        {
            return Layers.Skin(
                "wear-replaced",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                SkinRole.Clean,
                Fields.PanelPick(fraction, ReplacedSalt),
                0.5f,
                Granularity.Panel,
                true);
        }

        // Torn plating, picked on the cell grid.
        static Layer TornPlating(float fraction, SkinRole skin)
        {
            // The only wear layer that passes false as its last argument. It picks per block on a
            // cell grid of scale 3, not per panel.
            return Layers.Skin(
                "wear-torn",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                skin,
                Fields.CellPick(3f, fraction),
                0.5f,
                Granularity.Block,
                false);
        }

        /// <summary>
        /// Separate salts give the plating and replaced-plating PanelPick layers different keys.
        /// </summary>
        static readonly uint PlatingSalt = Hash.FromString("wear/plating");

        static readonly uint ReplacedSalt = Hash.FromString("wear/replaced");

        /// <summary>
        /// Static initializers run in textual order, so this line must stay after the two salts. If
        /// it were declared earlier, BuildStacks would read the salts before they were assigned.
        /// </summary>
        static readonly Layer[][] Stacks = BuildStacks();
    }
}
