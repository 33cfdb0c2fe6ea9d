using System;
using System.Xml.Serialization;

namespace PaintJob.App.Scheme {
    // A patterned finish in data. A scheme names a palette recipe and an ordered list of
    // layers; each layer is a positional mask (where), an optional sampled field (how much)
    // and the role it paints there. The compiler resolves the stack into a per-block plan.
    public sealed class Layer {
        public readonly string Name;
        public readonly IMask Mask;
        public readonly IField Field;
        /// <summary>
        /// The field sample must be at least this value for the layer to paint a block; the
        /// compiler raises it to narrow the layer.
        /// </summary>
        public readonly float Threshold;
        public readonly ColorRole Role;
        public readonly bool PaintsColor;
        public readonly SkinRole Skin;
        public readonly Granularity Granularity;
        /// <summary>
        /// When set, the X of the evaluation point is replaced by its absolute value, so the
        /// pattern is symmetric across X = 0.
        /// </summary>
        public readonly bool Mirror;
        /// <summary>
        /// 0 means structural and outside the coverage budget; higher values are narrowed or
        /// dropped first.
        /// </summary>
        public readonly int Expendability;

        public Layer(string name, IMask mask, IField field, float threshold, ColorRole role, bool paintsColor,
                     SkinRole skin, Granularity granularity, bool mirror, int expendability) {
            Name = name;
            Mask = mask;
            Field = field;
            Threshold = threshold;
            Role = role;
            PaintsColor = paintsColor;
            Skin = skin;
            Granularity = granularity;
            Mirror = mirror;
            Expendability = expendability;
        }
    }

    // Replaces a role's harmony-derived colour; NaN components keep the derived value.
    public struct RoleOverride {
        /// <summary>
        /// Indexes the palette's role array directly, so it must be a defined role below 12.
        /// </summary>
        public ColorRole Role;
        public float HueDegrees;
        public float Saturation;
        public float Value;

        public RoleOverride(ColorRole role, float hueDegrees, float saturation, float value) {
            Role = role;
            HueDegrees = hueDegrees;
            Saturation = saturation;
            Value = value;
        }
    }

    public sealed class PaletteRecipe {
        /// <summary>
        /// NaN means a base hue is drawn from the seed for each ship.
        /// </summary>
        public readonly float BaseHueDegrees;
        public readonly float HueJitterDegrees;
        public readonly Harmony Harmony;
        public readonly float Chroma;    // saturation scale of the palette (0..1)
        public readonly float Key;       // value of the mid colours before per-role variations
        public readonly float Contrast;  // how far trim and shades sit from the key (0..1)
        public readonly float WarningHueDegrees;
        public readonly RoleOverride[] Overrides;

        public PaletteRecipe(float baseHueDegrees, float hueJitterDegrees, Harmony harmony,
                             float chroma, float key, float contrast, float warningHueDegrees,
                             params RoleOverride[] overrides) {
            BaseHueDegrees = baseHueDegrees;
            HueJitterDegrees = hueJitterDegrees;
            Harmony = harmony;
            Chroma = chroma;
            Key = key;
            Contrast = contrast;
            WarningHueDegrees = warningHueDegrees;
            Overrides = overrides ?? new RoleOverride[0];
        }
    }

    public sealed class Palette {
        private readonly Hsv[] _byRole;
        public Palette(Hsv[] byRole) {
            _byRole = byRole;
        }

        public Hsv Get(ColorRole role) {
            // No range check: a role outside the array throws.
            return _byRole[(int)role];
        }
        /// <summary>
        /// Returns the internal array itself, so writes through it change this palette.
        /// </summary>
        public Hsv[] Raw() {
            return _byRole;
        }
    }

    public sealed class SchemeDefinition {
        public readonly string Collection;
        public readonly string Style;
        public readonly string Variant;    // a named choice modifier
        public readonly string Description;
        public readonly PaletteRecipe Recipe;
        public readonly Layer[] Layers;
        /// <summary>
        /// The wear layers come first, so any scheme layer that paints the same block overrides
        /// them.
        /// </summary>
        public readonly Layer[] AllLayers; // wear stack ++ layers - compiled as one
        public readonly ColorRole BaseRole;
        public readonly SkinRole BaseSkin; // surface treatment of blocks no layer skins
        /// <summary>
        /// A fraction of the grid, 0..1, compared against the coverage of expendable layers only.
        /// </summary>
        public readonly float MaxAccentCoverage;
        public readonly Wear Wear;
        public SchemeDefinition(string collection, string style, string variant, string description,
                                PaletteRecipe recipe, ColorRole baseRole, SkinRole baseSkin,
                                float maxAccentCoverage, Layer[] layers, Wear? wear = null) {
            Collection = collection;
            Style = style;
            Variant = variant;
            Description = description;
            Recipe = recipe;
            BaseRole = baseRole;
            BaseSkin = baseSkin;
            MaxAccentCoverage = maxAccentCoverage;
            // The wear default depends on the base skin, so the same scheme with another base skin
            // can get a different wear stack.
            Wear = wear ?? WearStack.DefaultFor(baseSkin);
            Layers = layers ?? new Layer[0];
            Layer[] stack = WearStack.For(Wear, baseSkin);
            // With no wear layers, AllLayers is the same array as Layers and no copy is made.
            if (stack.Length == 0) {
                AllLayers = Layers;
                return;
            }
            AllLayers = new Layer[stack.Length + Layers.Length];
            Array.Copy(stack, 0, AllLayers, 0, stack.Length);
            Array.Copy(Layers, 0, AllLayers, stack.Length, Layers.Length);
        }

        // Distinguishes flavours under one collection: Collection/Style/Variant.
        public string Key() {
            // Null parts concatenate as empty text, so two different definitions can produce the
            // same key.
            return Collection + "/" + Style + "/" + Variant;
        }
    }

    public sealed class PaintPlan {
        public readonly ColorRole[] Role;
        public readonly SkinRole[] Skin;
        public readonly int Count;
        public readonly Palette Palette;
        // Fraction of the grid painted with each colour role (after dropping). Measured so
        // tests and the listing can show what a scheme actually produced on a given hull.
        public readonly float[] Coverage;
        // Fraction of the grid owned by each LAYER (indexed like AllLayers) after dropping.
        public readonly float[] LayerCoverage;
        // What dropping cost, one entry per narrowed or dropped marking, for the listing.
        public readonly System.Collections.Generic.List<string> Notes;

        public PaintPlan(ColorRole[] role, SkinRole[] skin, int count, Palette palette,
                         float[] coverage, float[] layerCoverage,
                         System.Collections.Generic.List<string> notes) {
            Role = role;
            Skin = skin;
            Count = count;
            Palette = palette;
            Coverage = coverage;
            LayerCoverage = layerCoverage;
            Notes = notes ?? new System.Collections.Generic.List<string>();
        }
    }
}
