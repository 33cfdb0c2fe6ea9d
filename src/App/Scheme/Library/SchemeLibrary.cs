/*
 * Builds an in-memory catalogue of scheme presets in its constructor, keyed by collection, style
 * and variant, and answers queries over it. For each collection, the StyleRegistration array is
 * walked in order. Each registration's delegate fills a fresh list of SchemeDefinitions, which are
 * validated and then indexed into per-collection style lists, per-style variant lists, a flat list
 * and a key dictionary. All lookups ignore case. Unknown or null names return empty arrays or
 * false instead of throwing, while a failed validation throws from the constructor, so no partly
 * built library is returned.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>One style registration: its label and the function that fills it.</summary>
internal struct StyleRegistration
{
    /// <summary>
    /// The label that each definition's own Style is checked against, ignoring case; it is also the
    /// style name stored in the catalogue.
    /// </summary>
    public readonly string Style;
    /// <summary>
    /// Appends the style's definitions to the list it is given. The scheme classes' Register
    /// methods have this signature.
    /// </summary>
    public readonly System.Action<ICollection<SchemeDefinition>> Register;

    public StyleRegistration(string style, System.Action<ICollection<SchemeDefinition>> register)
    {
        Style = style;
        Register = register;
    }
}

/// <summary>
/// The catalogue of scheme presets, organised by Collection, Style and
/// Variant.
/// </summary>
public sealed class SchemeLibrary : ISchemeLibrary
{
    /// <summary>
    /// Collection names in registration order, with Classic first. Collections() returns this list
    /// itself.
    /// </summary>
    private readonly List<string> _collections = new();
    private readonly Dictionary<string, string> _collectionLabels =
        new(System.StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, List<string>> _stylesByCollection =
        new(System.StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Keyed by "collection/style", for example "Classic/Retro". Because the comparer ignores case,
    /// "classic/retro" finds the same list.
    /// </summary>
    private readonly Dictionary<string, List<string>> _variantsByCollectionStyle =
        new(System.StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Keyed by each definition's Key(). TryGet queries it with "collection/style/variant", so an
    /// entry is found there only if Key() yields that form.
    /// </summary>
    private readonly Dictionary<string, SchemeDefinition> _byKey =
        new(System.StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Every definition in registration order. Unlike _byKey, a repeated key leaves both entries
    /// here.
    /// </summary>
    private readonly List<SchemeDefinition> _all = new();

    /// <summary>Builds the library with every collection registered.</summary>
    public SchemeLibrary()
    {
        // The call order fixes the order of Collections(). The first argument is the lookup name
        // and the second is the display label returned by CollectionLabel.
        RegisterCollection("Classic", "Classic",
            ClassicCollection.Styles());
        RegisterCollection("Expanse", "The Expanse",
            Expanse.ExpanseCollection.Styles());
        RegisterCollection("StarWars", "Star Wars",
            StarWars.StarWarsCollection.Styles());
        RegisterCollection("StarTrek", "Star Trek",
            StarTrek.StarTrekCollection.Styles());
        RegisterCollection("Warhammer", "Warhammer 40,000",
            Warhammer.WarhammerCollection.Styles());
        RegisterCollection("Stargate", "Stargate",
            Stargate.StargateCollection.Styles());
    }

    /// <summary>
    /// Registers one collection's styles, checking that every definition's
    /// own Collection/Style match where it was registered and that every
    /// base skin passes <see cref="SkinFidelity"/>.
    /// </summary>
    private void RegisterCollection(string collection, string label,
                                     StyleRegistration[] styles)
    {
        _collections.Add(collection);
        _collectionLabels[collection] = label;

        var styleList = new List<string>(styles.Length);
        _stylesByCollection[collection] = styleList;

        foreach (var reg in styles)
        {
            string style = reg.Style;
            styleList.Add(style);

            // A fresh list per style means each delegate sees only its own output, so the checks
            // below cover exactly what it added.
            var defs = new List<SchemeDefinition>();
            reg.Register(defs);

            var variants = new List<string>(defs.Count);
            _variantsByCollectionStyle[collection + "/" + style] = variants;

            foreach (var def in defs)
            {
                // Both checks run before the definition is indexed, but earlier definitions of the
                // same style are already in the maps. Since this runs only from the constructor,
                // the exception stops the whole library from being built.
                if (!string.Equals(def.Collection, collection, System.StringComparison.OrdinalIgnoreCase) ||
                    !string.Equals(def.Style, style, System.StringComparison.OrdinalIgnoreCase))
                {
                    throw new System.InvalidOperationException(
                        $"Scheme '{def.Key()}' is registered under '{collection}/{style}' but its own Collection/Style is '{def.Collection}/{def.Style}'.");
                }

                // Only the base skin is checked here; skins used by individual layers are not.
                if (!SkinFidelity.CanBeBaseCoat(def.BaseSkin))
                {
                    throw new System.InvalidOperationException(
                        $"Scheme '{def.Key()}' uses base skin '{def.BaseSkin}', which overrides the colour mask on most of its surface ({SkinFidelity.ResidualChroma(def.BaseSkin).ToString("F3")} residual chroma). Use it as an accent layer instead.");
                }

                variants.Add(def.Variant);
                // A second definition with the same key replaces the first in this dictionary,
                // while both stay in the variant list and in _all.
                _byKey[def.Key()] = def;
                _all.Add(def);
            }
        }
    }

    public IList<string> Collections() => _collections;

    public string CollectionLabel(string collection)
    {
        // Unknown or null names fall back to Naming.Humanize instead of failing.
        return collection is not null && _collectionLabels.TryGetValue(collection, out string? label)
            ? label
            : Naming.Humanize(collection);
    }

    public IList<string> Styles(string collection)
    {
        // Returns the stored list itself for a known collection and an empty array otherwise, so
        // callers never receive null.
        return collection is not null && _stylesByCollection.TryGetValue(collection, out var styles)
            ? styles
            : System.Array.Empty<string>();
    }

    public IList<string> Variants(string collection, string style)
    {
        // Rebuilds the same "collection/style" key used during registration; a null in either part
        // yields an empty array.
        return collection is not null && style is not null &&
               _variantsByCollectionStyle.TryGetValue(collection + "/" + style, out var variants)
            ? variants
            : System.Array.Empty<string>();
    }

    public bool TryGet(string collection, string style, string variant,
                        out SchemeDefinition? scheme)
    {
        if (collection is null || style is null || variant is null)
        {
            scheme = null;
            return false;
        }

        // Matching ignores case, so "classic", "RUDIMENTARY" and "default" find the same entry as
        // the exactly cased names.
        return _byKey.TryGetValue(collection + "/" + style + "/" + variant, out scheme);
    }

    public IList<SchemeDefinition> All() => _all;

    /// <summary>The fall-back scheme if none can be chosen.</summary>
    public SchemeDefinition Default()
    {
        // The TryGet result is discarded. This relies on the Classic collection registering
        // Rudimentary/Default; otherwise scheme stays null and is returned as null despite the
        // null-forgiving operator.
        TryGet("Classic", RudimentarySchemes.Style, "Default", out var scheme);
        return scheme!;
    }
}
