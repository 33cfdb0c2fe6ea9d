namespace PaintJob.App.Scheme {
    // Builds a ship's palette from a harmony recipe, pseudo-randomly but deterministically
    // seeded per ship.
    //
    //   1. A base hue (degrees), drawn per ship unless the scheme pins one.
    //   2. A harmony fixes how the other hues follow: analogous, complementary, split
    //      complementary, triad, tetrad. Most real hulls are 2-3 hues plus neutrals,
    //      so palettes stay tasteful instead of a rainbow soup.
    //   3. A key and a contrast spread supply value (lightness) structure: a dark hull
    //      wants a bright trim, a light hull a dark one, so trim contrast is pushed
    //      away from the hull value rather than picked independently.
    public static class PaletteBuilder {
        // Saturation and value levels of the fixed role tiers.
        private const float FieldSaturation = 0.22f;
        private const float TrimSaturation = 0.55f;
        private const float MetalSaturation = 0.04f;
        private const float NearNeutralSaturation = 0.08f;
        private const float GlassSaturation = 0.15f;
        private const float GlassHueDegrees = 200f;
        private const float EmissiveValue = 0.95f;
        private const float WarningValue = 0.95f;

        public static Palette Build(PaletteRecipe recipe, uint seed) {
            // The jitter is added even to a pinned hue, so pinned schemes still vary a little from
            // ship to ship.
            float baseHue = float.IsNaN(recipe.BaseHueDegrees)
                ? Hash.Unit(seed) * 360f
                : recipe.BaseHueDegrees;
            // Combining the seed with 17 gives a draw independent of the base-hue draw.
            baseHue += Hash.Signed(Hash.Combine(seed, 17u)) * recipe.HueJitterDegrees;

            float[] slots = HarmonySlots(recipe.Harmony);
            float[] hues = new float[slots.Length];
            for (int i = 0; i < slots.Length; i++) {
                // Example: base 350 with the complementary slot at 180 gives 530/360 ≈ 1.47, which
                // wraps to ≈ 0.47.
                hues[i] = Hsv.Wrap01((baseHue + slots[i]) / 360f);
            }
            // The hull takes the base slot; trim hue is the last slot and emissive the middle one.
            // For analogous that means trim = -25° and emissive = +25°. A one-slot harmony makes
            // all three the same.
            float fieldHue = hues[0];
            float trimHue = hues[hues.Length - 1];
            float emissiveHue = hues[hues.Length / 2];

            float key = recipe.Key;
            float contrast = recipe.Contrast;
            float chroma = recipe.Chroma;

            // 12 must match the compiler's ColorRolesCount and the number of ColorRole values.
            Hsv[] byRole = new Hsv[12];

            // Value structure. The hull owns the key; HullAlt and Shade are small value
            // steps in the same hue family, and trim is pushed away from the key toward
            // whichever end has more room.
            byRole[(int)ColorRole.Hull] = new Hsv(fieldHue, FieldSaturation * chroma, key);
            byRole[(int)ColorRole.HullAlt] = new Hsv(fieldHue, FieldSaturation * chroma,
                                                     Hsv.Clamp01(key + 0.16f * contrast));
            byRole[(int)ColorRole.Shade] = new Hsv(fieldHue, FieldSaturation * chroma,
                                                   Hsv.Clamp01(key - 0.24f * contrast));
            // Example: key 0.3, contrast 1 gives trim value 0.64; key 0.8 gives 0.46.
            float trimValue = (1f - key) >= key
                ? Hsv.Clamp01(key + 0.34f * contrast)
                : Hsv.Clamp01(key - 0.34f * contrast);
            // Trim shares the hull's hue; the harmony hues go to accents and emissive.
            byRole[(int)ColorRole.Trim] = new Hsv(fieldHue, TrimSaturation * chroma, trimValue);
            // Accents are the scheme's colours, so they are as saturated as the scheme is:
            // an achromatic palette (chroma 0) keeps the hull a true gray end to end.
            byRole[(int)ColorRole.Accent] = new Hsv(trimHue, chroma, key);
            byRole[(int)ColorRole.AccentAlt] = new Hsv(emissiveHue, chroma, key);
            byRole[(int)ColorRole.Warning] = new Hsv(Hsv.Wrap01(recipe.WarningHueDegrees / 360f),
                                                     1f, WarningValue);

            // Metals: near-neutral tones in the hull's own hue family.
            byRole[(int)ColorRole.Metal] = new Hsv(fieldHue, MetalSaturation, key);
            // Metal saturation ignores chroma, while the shadow and highlight scale with it.
            byRole[(int)ColorRole.MetalShadow] = new Hsv(fieldHue, NearNeutralSaturation * chroma, key * 0.3f);
            byRole[(int)ColorRole.MetalHighlight] = new Hsv(fieldHue, NearNeutralSaturation * chroma,
                                                            Hsv.Clamp01(key + (1f - key) * 0.45f));

            // Emitters are the one lit exception: bright regardless of key.
            byRole[(int)ColorRole.Emissive] = new Hsv(emissiveHue, 1f, EmissiveValue);

            // Glass fixed slot: cool, near-neutral shade bright enough to read as a viewport.
            byRole[(int)ColorRole.Glass] = new Hsv(Hsv.Wrap01(GlassHueDegrees / 360f), GlassSaturation,
                                                   Hsv.Clamp01(key + GlassSaturation));

            // Guarantee trim and accent have usable luma contrast against the hull, so a
            // pattern never renders near-invisible on any key.
            byRole[(int)ColorRole.Trim] = PushApartInValue(byRole[(int)ColorRole.Trim], byRole[(int)ColorRole.Hull], 0.12f);
            byRole[(int)ColorRole.Accent] = PushApartInValue(byRole[(int)ColorRole.Accent], byRole[(int)ColorRole.Hull], 0.2f);

            // Field values are held inside 0.05..0.97 so no field role turns pure black or pure
            // white.
            ClampField(byRole, ColorRole.Hull);
            ClampField(byRole, ColorRole.HullAlt);
            ClampField(byRole, ColorRole.Shade);
            ClampField(byRole, ColorRole.Trim);

            // Overrides run after all the contrast and clamp steps, so an overridden value is not
            // pushed apart or clamped.
            ApplyOverrides(byRole, recipe.Overrides);

            // Quantize only as the final step; everything above works on raw floats.
            for (int i = 0; i < byRole.Length; i++) {
                // Quantization happens last so that rounding is never compounded by later
                // arithmetic.
                byRole[i] = byRole[i].Quantized();
            }

            return new Palette(byRole);
        }

        // Hue offsets in degrees from the base hue for each harmony.
        private static float[] HarmonySlots(Harmony harmony) {
            switch (harmony) {
                case Harmony.Analogous:
                    return new[] { 0f, 25f, -25f };
                case Harmony.Complementary:
                    return new[] { 0f, 180f };
                case Harmony.SplitComplementary:
                    return new[] { 0f, 150f, 210f };
                case Harmony.Triad:
                    return new[] { 0f, 120f, 240f };
                case Harmony.Tetrad:
                    return new[] { 0f, 90f, 180f, 270f };
                default:
                    // Any other harmony is monochrome: a single hue slot.
                    return new[] { 0f };
            }
        }

        // A recipe override replaces the harmony-derived colour of a role. A component that is
        // NaN keeps that role's own hue/saturation/value.
        private static void ApplyOverrides(Hsv[] byRole, RoleOverride[] overrides) {
            for (int i = 0; i < overrides.Length; i++) {
                RoleOverride o = overrides[i];
                Hsv current = byRole[(int)o.Role];

                // Override hues are given in degrees and wrapped into 0..1 like the derived hues.
                float hue = float.IsNaN(o.HueDegrees) ? current.H : Hsv.Wrap01(o.HueDegrees / 360f);
                float saturation = float.IsNaN(o.Saturation) ? current.S : o.Saturation;
                float value = float.IsNaN(o.Value) ? current.V : o.Value;

                byRole[(int)o.Role] = new Hsv(hue, saturation, value);
            }
        }

        // If a role's luma is within minDelta of the hull, move its value (keeping hue and
        // saturation) so the difference is at least minDelta. The direction with more room
        // above or below the hull's luma is preferred; if neither reaches minDelta, the one
        // that gets furthest wins.
        private static Hsv PushApartInValue(Hsv role, Hsv hull, float minDelta) {
            float hullLuma = hull.Luma();
            if (System.Math.Abs(role.Luma() - hullLuma) >= minDelta) {
                return role;
            }
            // Assumes luma is linear in value at a fixed hue and saturation. A colour whose
            // full-value luma is about zero cannot be moved, so it is returned as is.
            float lumaPerValue = new Hsv(role.H, role.S, 1f).Luma();
            if (lumaPerValue <= 0.0001f) {
                return role;
            }
            // 'up' = prefer moving lighter than the hull.
            bool up = (1f - hullLuma) >= hullLuma;

            float valueUp = SolveForDelta(hullLuma, minDelta, lumaPerValue, true);
            float valueDown = SolveForDelta(hullLuma, minDelta, lumaPerValue, false);

            float deltaUp = System.Math.Abs(new Hsv(role.H, role.S, valueUp).Luma() - hullLuma);
            float deltaDown = System.Math.Abs(new Hsv(role.H, role.S, valueDown).Luma() - hullLuma);

            float v;
            // The 0.001 tolerance absorbs the error of the linear solve and the clamps. Up is
            // taken when it reaches the target and is either preferred or the only direction that
            // works.
            if (deltaUp >= minDelta - 0.001f && (up || deltaDown < minDelta - 0.001f)) {
                v = valueUp;
            } else if (deltaDown >= minDelta - 0.001f) {
                v = valueDown;
            } else {
                v = deltaUp >= deltaDown ? valueUp : valueDown;
            }
            return new Hsv(role.H, role.S, v);
        }

        // The value whose luma sits minDelta above (or below) 'hullLuma', assuming luma scales
        // linearly with value, clamped to the valid value range.
        private static float SolveForDelta(float hullLuma, float minDelta, float lumaPerValue, bool up) {
            float target = Hsv.Clamp01(up ? hullLuma + minDelta : hullLuma - minDelta);
            // The 0.05 floor keeps a downward push from reaching pure black.
            return Clamp(target / lumaPerValue, 0.05f, 1f);
        }

        private static void ClampField(Hsv[] byRole, ColorRole role) {
            byRole[(int)role] = byRole[(int)role].WithValue(Clamp(byRole[(int)role].V, 0.05f, 0.97f));
        }

        private static float Clamp(float v, float lo, float hi) {
            return v < lo ? lo : (v > hi ? hi : v);
        }
    }
}
