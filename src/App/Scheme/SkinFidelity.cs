namespace PaintJob.App.Scheme
{
    // How faithfully a skin role carries the authored colors. A role whose own residual chroma
    // overrides the chosen colors cannot serve as the base coat and is substituted.
    public static class SkinFidelity
    {
        // Coloring: share of the authored color the skin keeps.
        // ResidualChroma: chroma the skin adds on its own.
        struct Entry
        {
            public readonly float Coloring;
            public readonly float ResidualChroma;

            /// <summary>
            /// Both values are fractions of the authored color. For the overriding rule to hold,
            /// ResidualChroma must exceed 0.1.
            /// </summary>
            public Entry(float coloring, float residualChroma)
            {
                Coloring = coloring;
                ResidualChroma = residualChroma;
            }
        }

        // Residual chroma above this means the skin can override a chosen color.
        const float OverridingResidualChroma = 0.1f;

        // Coloring below this washes the authored color out.
        const float WashedColoring = 0.7f;

        public const float MaxOverridingCoverage = 0.18f;

        /// <summary>
        /// Indexed by the SkinRole byte value, so the row order must follow the enum order. An enum
        /// value of 15 or more would index past the end of the table and throw.
        /// </summary>
        static readonly Entry[] Table = BuildTable();

        // One entry per skin role, in role order.
        static SkinFidelity.Entry[] BuildTable()
        {
            return new []
            {
                new Entry(1.000f, 0.000f),
                new Entry(1.000f, 0.000f),
                new Entry(1.000f, 0.000f),
                new Entry(0.842f, 0.003f),
                new Entry(0.738f, 0.047f),
                new Entry(0.842f, 0.003f),
                new Entry(0.976f, 0.000f),
                new Entry(0.998f, 0.000f),
                new Entry(0.897f, 0.002f),
                new Entry(0.976f, 0.000f),
                new Entry(0.380f, 0.024f),
                new Entry(0.380f, 0.068f),
                new Entry(0.939f, 0.000f),
                new Entry(0.888f, 0.019f),
                new Entry(0.071f, 0.519f),
            };
        }

        /// <summary>
        /// Casting to byte first means the enum's underlying value must fit in a byte for the index
        /// to be meaningful.
        /// </summary>
        public static float Coloring(SkinRole role)
        {
            return Table[(int)(byte)role].Coloring;
        }

        public static float ResidualChroma(SkinRole role)
        {
            return Table[(int)(byte)role].ResidualChroma;
        }

        /// <summary>
        /// The override check comes first. A role with high residual chroma is Overriding even if
        /// its coloring is also low. For example, the last row (0.071, 0.519) is Overriding, not
        /// Washed.
        /// </summary>
        public static ColorAuthority Authority(SkinRole role)
        {
            var entry = Table[(int)(byte)role];

            if (entry.ResidualChroma > OverridingResidualChroma)
            {
                return ColorAuthority.Overriding;
            }

            // With the table shown, the rows with coloring 0.380 are Washed. A coloring of exactly
            // 0.7 would count as Faithful.
            return entry.Coloring < WashedColoring ? ColorAuthority.Washed : ColorAuthority.Faithful;
        }

        public static bool CanBeBaseCoat(SkinRole role)
        {
            return Authority(role) != ColorAuthority.Overriding;
        }

        /// <summary>
        /// An overriding role falls back to Rusted. This assumes Rusted itself maps to a
        /// non-overriding row in the table.
        /// </summary>
        /// <remarks>A base coat that keeps the skin leaves it as None does: the plan is written as
        /// is, and the applier asks the skin catalog for every role but None.</remarks>
        public static SkinRole BaseCoatSubstitute(SkinRole role)
        {
            return CanBeBaseCoat(role) ? (role == SkinRole.Keep ? SkinRole.None : role) : SkinRole.Rusted;
        }
    }
}
