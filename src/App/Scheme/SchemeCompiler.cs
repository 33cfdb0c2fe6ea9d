using System.Collections.Generic;
using VRageMath;

namespace PaintJob.App.Scheme {
    // Turns a stack of layers into a per-block role plan.
    public static class SchemeCompiler {
        private const float NarrowStep = 0.35f;
        /// <summary>
        /// Narrowing only continues while the threshold is below 0.97; above that the layer is
        /// dropped.
        /// </summary>
        private const float NarrowLimit = 0.97f;
        /// <summary>
        /// At most 18% of blocks may carry a colour-overriding skin.
        /// </summary>
        private const float BodySkinCap = 0.18f;

        // Coverage budget: while droppable markings cover more than 'MaxAccentCoverage', the
        // most expendable one is narrowed (if it samples a field) or dropped whole. The hull
        // is the remainder, so the scheme stays recognisable instead of degrading into noise.
        public static PaintPlan Compile(SchemeContext ctx, SchemeDefinition scheme) {
            ColorRole[] role = new ColorRole[ctx.Count];
            SkinRole[] skin = new SkinRole[ctx.Count];
            int[] owner = new int[ctx.Count];
            float[] coverage = new float[ColorRolesCount];
            List<string> notes = new List<string>();
            // The palette depends only on recipe and seed, so dropping layers never changes it.
            Palette palette = PaletteBuilder.Build(scheme.Recipe, ctx.Seed);

            Layer[] layers = scheme.AllLayers;
            bool[] excluded = new bool[layers.Length];
            float[] threshold = new float[layers.Length];
            float[] layerCoverage = new float[layers.Length];
            for (int i = 0; i < layers.Length; i++) {
                threshold[i] = layers[i].Threshold;
            }

            Apply(ctx, scheme, layers, excluded, threshold, role, skin, owner);
            ComputeCoverage(role, ctx.Count, coverage);
            ComputeLayerCoverage(owner, ctx.Count, layerCoverage);
            float markings = MarkingCoverage(layers, excluded, layerCoverage);

            // Each layer can only be narrowed a bounded number of times before it is dropped,
            // and 'safetyMax' caps the loop regardless.
            int safety = 0;
            // Each narrowing step closes 35% of the remaining gap to 1, so reaching 0.97 from 0.5
            // takes about 7 steps. The cap of 8 per layer plus 8 covers that for every layer.
            int safetyMax = layers.Length * 8 + 8;
            while (markings > scheme.MaxAccentCoverage && safety < safetyMax) {
                int candidate = PickMostExpendable(layers, excluded, layerCoverage);
                // -1 means no expendable layer with coverage is left, so the budget cannot be met
                // and the loop stops.
                if (candidate < 0) {
                    break;
                }

                float before = markings;
                float beforeCoverage = layerCoverage[candidate];
                bool narrowed = layers[candidate].Field != null && threshold[candidate] < NarrowLimit;
                if (narrowed) {
                    // Example: threshold 0.5 becomes 0.675, then about 0.789.
                    threshold[candidate] += (1f - threshold[candidate]) * NarrowStep;
                } else {
                    excluded[candidate] = true;
                }
                safety++;
                Recompute(ctx, scheme, layers, excluded, threshold, role, skin, owner, coverage,
                          layerCoverage, out markings);

                // A narrowing that shrinks nothing drops the layer instead.
                if (narrowed && layerCoverage[candidate] >= beforeCoverage) {
                    excluded[candidate] = true;
                    Recompute(ctx, scheme, layers, excluded, threshold, role, skin, owner, coverage,
                              layerCoverage, out markings);
                    narrowed = false;
                }

                if (!narrowed) {
                    notes.Add("Dropped marking '" + layers[candidate].Name + "': " + Pct(before) +
                              " -> " + Pct(markings) + " (budget " + Pct(scheme.MaxAccentCoverage) + ")");
                } else if (layerCoverage[candidate] <= 0f) {
                    notes.Add("Narrowed marking '" + layers[candidate].Name +
                              "' out of existence (budget " + Pct(scheme.MaxAccentCoverage) + ")");
                } else if (markings <= scheme.MaxAccentCoverage) {
                    notes.Add("Narrowed marking '" + layers[candidate].Name + "': " + Pct(before) +
                              " -> " + Pct(markings) + " (budget " + Pct(scheme.MaxAccentCoverage) + ")");
                }
            }

            // Runs after the budget loop, so thinned skins never change coverage or the dropping
            // decisions.
            CapOverridingSkins(ctx, scheme, skin, notes);

            return new PaintPlan(role, skin, ctx.Count, palette, coverage, layerCoverage, notes);
        }

        // Readability backstop for skins that override colour: when more than BodySkinCap of
        // the hull carries one, the pattern would vanish, so the excess is thinned back to the
        // colour-preserving base coat, deterministically per seed so all clients agree.
        private static void CapOverridingSkins(SchemeContext ctx, SchemeDefinition scheme, SkinRole[] skin,
                                               List<string> notes) {
            int count = ctx.Count;
            if (count <= 0) {
                return;
            }

            int overriding = 0;
            for (int i = 0; i < count; i++) {
                if (SkinFidelity.Authority(skin[i]) == ColorAuthority.Overriding) {
                    overriding++;
                }
            }
            // Truncated: with fewer than 6 blocks the cap is 0, so every overriding skin is
            // replaced.
            int cap = (int)(BodySkinCap * count);
            if (overriding <= cap) {
                return;
            }

            float keepChance = (float)cap / overriding;
            SkinRole substitute = SkinFidelity.BaseCoatSubstitute(scheme.BaseSkin);
            int kept = 0;
            for (int i = 0; i < count; i++) {
                if (SkinFidelity.Authority(skin[i]) != ColorAuthority.Overriding) {
                    continue;
                }

                // A hash of seed and index gives the same choice on every client. 'kept < cap'
                // makes the cap hard; because the hash can fall short, kept may end below cap.
                if (kept < cap && Hash.Unit(Hash.Combine(ctx.Seed, (uint)i)) < keepChance) {
                    kept++;
                } else {
                    skin[i] = substitute;
                }
            }

            notes.Add("Thinned colour-blind skins: " + Pct((float)overriding / count) + " -> " +
                      Pct((float)kept / count) + " of the hull (cap " + Pct(BodySkinCap) + ")");
        }

        // Same as Apply + counting, for the dropping loop.
        private static void Recompute(SchemeContext ctx, SchemeDefinition scheme, Layer[] layers,
                                      bool[] excluded, float[] threshold, ColorRole[] role, SkinRole[] skin,
                                      int[] owner, float[] coverage, float[] layerCoverage, out float markings) {
            Apply(ctx, scheme, layers, excluded, threshold, role, skin, owner);
            ComputeCoverage(role, ctx.Count, coverage);
            ComputeLayerCoverage(owner, ctx.Count, layerCoverage);
            markings = MarkingCoverage(layers, excluded, layerCoverage);
        }

        // Resets every block to the base coat, then paints each non-excluded layer in order:
        // a block the mask accepts and whose field sample reaches the threshold takes the
        // layer's colour (and ownership) and, unless the layer keeps it, its skin.
        private static void Apply(SchemeContext ctx, SchemeDefinition scheme, Layer[] layers, bool[] excluded,
                                  float[] thresholds, ColorRole[] role, SkinRole[] skin, int[] owner) {
            ColorRole baseRole = scheme.BaseRole;
            // The base skin goes through the same substitute as thinning, so the base coat itself
            // never overrides colour.
            SkinRole baseSkin = SkinFidelity.BaseCoatSubstitute(scheme.BaseSkin);
            for (int i = 0; i < ctx.Count; i++) {
                role[i] = baseRole;
                skin[i] = baseSkin;
                owner[i] = -1;
            }

            for (int l = 0; l < layers.Length; l++) {
                if (excluded[l]) {
                    continue;
                }
                Layer layer = layers[l];
                IMask mask = layer.Mask;
                IField field = layer.Field;
                float limit = thresholds[l];
                Granularity granularity = layer.Granularity;
                bool mirror = layer.Mirror;
                for (int i = 0; i < ctx.Count; i++) {
                    Vector3 p = ctx.Frame.ToNormalized(ctx.EvalPos(i, granularity));
                    if (mirror) {
                        // Mirroring happens before mask and field, so both read the same point on
                        // either side of X = 0.
                        p.X = System.Math.Abs(p.X);
                    }
                    // A null mask accepts every block.
                    if (mask != null && !mask.Test(ctx, i, p)) {
                        continue;
                    }
                    // With no field every accepted block paints, and narrowing cannot shrink the
                    // layer, so it is dropped instead.
                    float sample = field != null ? field.Sample(ctx, i, p) : 1f;
                    if (sample < limit) {
                        continue;
                    }
                    // Later layers overwrite both role and owner, so coverage credits only the
                    // topmost colour layer on each block.
                    if (layer.PaintsColor) {
                        role[i] = layer.Role;
                        owner[i] = l;
                    }
                    if (layer.Skin != SkinRole.Keep) {
                        skin[i] = layer.Skin;
                    }
                }
            }
        }

        // Coverage as fractions of the grid: per colour role, and per LAYER (every block the
        // layer owns after dropping).
        private const int ColorRolesCount = 12;

        private static void ComputeCoverage(ColorRole[] role, int count, float[] coverage) {
            for (int i = 0; i < coverage.Length; i++) {
                coverage[i] = 0f;
            }
            if (count <= 0) {
                return;
            }
            for (int i = 0; i < count; i++) {
                // Assumes every role value is below ColorRolesCount.
                coverage[(int)role[i]]++;
            }
            float inv = 1f / count;
            for (int i = 0; i < coverage.Length; i++) {
                coverage[i] *= inv;
            }
        }

        private static void ComputeLayerCoverage(int[] owner, int count, float[] layerCoverage) {
            for (int i = 0; i < layerCoverage.Length; i++) {
                layerCoverage[i] = 0f;
            }
            if (count <= 0) {
                return;
            }
            for (int i = 0; i < count; i++) {
                if (owner[i] >= 0) {
                    layerCoverage[owner[i]]++;
                }
            }
            float inv = 1f / count;
            for (int i = 0; i < layerCoverage.Length; i++) {
                layerCoverage[i] *= inv;
            }
        }

        // Fraction of the grid carrying a DROPPABLE marking - the quantity the budget caps.
        // Structural layers (expendability 0) may cover any fraction; dropping them would
        // leave the grid unpainted.
        private static float MarkingCoverage(Layer[] layers, bool[] excluded, float[] layerCoverage) {
            float total = 0f;
            for (int i = 0; i < layers.Length; i++) {
                if (!excluded[i] && layers[i].Expendability > 0) {
                    total += layerCoverage[i];
                }
            }
            return total;
        }

        // The droppable, un-dropped layer with any coverage and the highest expendability; the
        // later layer wins ties, so dropping order is fully deterministic across clients.
        private static int PickMostExpendable(Layer[] layers, bool[] excluded, float[] layerCoverage) {
            int best = -1;
            int bestExpendability = 0;
            for (int i = 0; i < layers.Length; i++) {
                // Layers that own no blocks are skipped; excluding them would lower nothing.
                if (excluded[i] || layers[i].Expendability <= 0 || layerCoverage[i] <= 0f) {
                    continue;
                }
                // '>=' lets later layers win ties; the start at 0 plus the skip above keeps
                // structural layers out.
                if (layers[i].Expendability >= bestExpendability) {
                    bestExpendability = layers[i].Expendability;
                    best = i;
                }
            }
            return best;
        }

        private static string Pct(float fraction) {
            // Uses the current culture's decimal separator, so note text can differ between
            // clients.
            return (fraction * 100f).ToString("F1") + "%";
        }
    }
}
