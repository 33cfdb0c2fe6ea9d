/*
 * Turns up to three user tokens into one scheme from an ISchemeLibrary, or into an error message
 * that lists the valid choices. TryResolve drops trailing empty tokens, then dispatches on how
 * many remain. Each branch narrows collection, then style, then variant, and ResolveVariant makes
 * the final library lookup. All name matching goes through TryFindInList, which returns the
 * library's own spelling, so later lookups use canonical names. An omitted style or variant falls
 * back to the first one the library lists.
 */
using System;
using System.Collections.Generic;

namespace PaintJob.App.Scheme
{
    public static class SchemeResolver
    {
        /// <summary>
        /// FormatList prints at most this many items and then ", ...", so a list of 15 collections
        /// shows only the first 12.
        /// </summary>
        const int MaxListed = 12;

        /// <summary>
        /// Any count outside 1 to 3, including more than three tokens, takes the default branch and
        /// its collection-list message.
        /// </summary>
        public static bool TryResolve(ISchemeLibrary library, string[] tokens, out SchemeDefinition scheme, out string error)
        {
            var args = Trim(tokens);

            switch (args.Count)
            {
                case 3:
                    return ResolveThree(library, args[0], args[1], args[2], out scheme, out error);

                case 2:
                    return ResolveTwo(library, args[0], args[1], out scheme, out error);

                case 1:
                    return ResolveOne(library, args[0], out scheme, out error);

                default:
                    scheme = null;
                    error = "No scheme name given. Valid collections: " + FormatList(library.Collections()) + ".";
                    return false;
            }
        }

        static List<string> Trim(string[] tokens)
        {
            var args = new List<string>();

            if (tokens != null)
            {
                for (int i = 0; i < tokens.Length; i++)
                {
                    args.Add(tokens[i]);
                }
            }

            // Only trailing null or empty tokens are dropped. ["Classic", "Alien", ""] resolves as
            // two tokens, but a leading or middle empty token stays in place and fails to match.
            while (args.Count > 0 && string.IsNullOrEmpty(args[args.Count - 1]))
            {
                args.RemoveAt(args.Count - 1);
            }

            return args;
        }

        static bool ResolveThree(ISchemeLibrary library, string collectionToken, string styleToken, string variantToken,
            out SchemeDefinition scheme, out string error)
        {
            string collection;
            string style;

            // Three tokens are always read as collection, style and variant, in that order.
            if (!TryFindCollection(library, collectionToken, out collection))
            {
                scheme = null;
                error = "Unknown collection '" + collectionToken + "'. Valid collections: " + FormatList(library.Collections()) + ".";
                return false;
            }

            if (!TryFindInList(library.Styles(collection), styleToken, out style))
            {
                scheme = null;
                error = "Unknown style '" + styleToken + "' in " + collection + ". Valid styles: " + FormatList(library.Styles(collection)) + ".";
                return false;
            }

            return ResolveVariant(library, collection, style, variantToken, out scheme, out error);
        }

        static bool ResolveTwo(ISchemeLibrary library, string tokenA, string tokenB,
            out SchemeDefinition scheme, out string error)
        {
            string collection;
            // The collection reading of the first token is tried first. If it names a collection,
            // the second token must be a style there, with no retry as style plus variant.
            // Otherwise "Alien Hive" reads as style Alien with variant Hive.
            if (TryFindCollection(library, tokenA, out collection))
            {
                string style;
                if (TryFindInList(library.Styles(collection), tokenB, out style))
                {
                    return ResolveVariant(library, collection, style, null, out scheme, out error);
                }

                scheme = null;
                error = "Unknown style '" + tokenB + "' in " + collection + ". Valid styles: " + FormatList(library.Styles(collection)) + ".";
                return false;
            }

            List<string> inCollections;
            if (TryFindStyleAcrossCollections(library, tokenA, out inCollections))
            {
                // A style name found in several collections is refused, and the message names
                // every collection that holds it.
                if (inCollections.Count > 1)
                {
                    scheme = null;
                    error = "Style '" + tokenA + "' exists in " + string.Join(", ", inCollections.ToArray()) + " - name the collection.";
                    return false;
                }

                string owner = inCollections[0];
                string style;
                // The search already found the style in owner, so this call only recovers the
                // library's spelling of the token.
                TryFindInList(library.Styles(owner), tokenA, out style);

                return ResolveVariant(library, owner, style, tokenB, out scheme, out error);
            }

            scheme = null;
            error = "Unknown collection or style '" + tokenA + "'. Valid collections: " + FormatList(library.Collections()) + ".";
            return false;
        }

        static bool ResolveOne(ISchemeLibrary library, string token,
            out SchemeDefinition scheme, out string error)
        {
            string collection;
            if (TryFindCollection(library, token, out collection))
            {
                // A lone collection name resolves to its first style and then, through
                // ResolveVariant, to that style's first variant.
                var styles = library.Styles(collection);
                if (styles.Count == 0)
                {
                    scheme = null;
                    error = "Collection '" + collection + "' has no styles.";
                    return false;
                }

                return ResolveVariant(library, collection, styles[0], null, out scheme, out error);
            }

            List<string> inCollections;
            if (TryFindStyleAcrossCollections(library, token, out inCollections))
            {
                if (inCollections.Count > 1)
                {
                    scheme = null;
                    error = "Style '" + token + "' exists in " + string.Join(", ", inCollections.ToArray()) + " - name the collection.";
                    return false;
                }

                string owner = inCollections[0];
                string style;
                TryFindInList(library.Styles(owner), token, out style);

                return ResolveVariant(library, owner, style, null, out scheme, out error);
            }

            scheme = null;
            error = "Unknown collection or style '" + token + "'. Valid collections: " + FormatList(library.Collections()) + ".";
            return false;
        }

        static bool ResolveVariant(ISchemeLibrary library, string collection, string style, string variantToken,
            out SchemeDefinition scheme, out string error)
        {
            string variant;

            // A null variant token means no variant was given, so the first listed variant is
            // used; an empty variant list is an error.
            if (variantToken != null)
            {
                if (!TryFindInList(library.Variants(collection, style), variantToken, out variant))
                {
                    scheme = null;
                    error = "Unknown variant '" + variantToken + "' for " + collection + "/" + style
                        + ". Valid variants: " + FormatList(library.Variants(collection, style)) + ".";
                    return false;
                }
            }
            else
            {
                var variants = library.Variants(collection, style);
                if (variants.Count == 0)
                {
                    scheme = null;
                    error = "Style '" + collection + "/" + style + "' has no variants.";
                    return false;
                }

                variant = variants[0];
            }

            library.TryGet(collection, style, variant, out scheme);

            error = null;
            return true;
        }

        static bool TryFindCollection(ISchemeLibrary library, string token, out string collection)
        {
            return TryFindInList(library.Collections(), token, out collection);
        }

        static bool TryFindInList(IList<string> values, string token, out string match)
        {
            if (token != null && values != null)
            {
                for (int i = 0; i < values.Count; i++)
                {
                    // The first match wins, and match is set to values[i] rather than the token,
                    // so "alien" yields "Alien".
                    if (string.Equals(values[i], token, StringComparison.OrdinalIgnoreCase))
                    {
                        match = values[i];
                        return true;
                    }
                }
            }

            match = null;
            return false;
        }

        /// <summary>
        /// Scans every collection in library order and records each one holding the style, so
        /// callers can tell a unique match from an ambiguous one.
        /// </summary>
        static bool TryFindStyleAcrossCollections(ISchemeLibrary library, string style, out List<string> collections)
        {
            collections = new List<string>();

            var all = library.Collections();
            for (int i = 0; i < all.Count; i++)
            {
                string match;
                if (TryFindInList(library.Styles(all[i]), style, out match))
                {
                    collections.Add(all[i]);
                }
            }

            return collections.Count > 0;
        }

        static string FormatList(IList<string> items)
        {
            // Null and empty lists both print "(none)", so the error sentence stays readable.
            if (items == null || items.Count == 0)
            {
                return "(none)";
            }

            var builder = new System.Text.StringBuilder();

            int shown = Math.Min(items.Count, MaxListed);
            for (int i = 0; i < shown; i++)
            {
                if (i > 0)
                {
                    builder.Append(", ");
                }

                builder.Append(items[i]);
            }

            if (items.Count > MaxListed)
            {
                builder.Append(", ...");
            }

            return builder.ToString();
        }
    }
}
