using System;
using System.Text;

namespace PaintJob.App {
    // Splits a CamelCase token at word boundaries so identifiers read as words.
    public static class Naming {
        // The space a word boundary becomes.
        private const char Gap = ' ';

        public static string Humanize(string token) {
            // Null and empty input come back unchanged.
            if (String.IsNullOrEmpty(token)) return token;

            // The extra 4 chars allow for a few inserted gaps without the builder growing.
            StringBuilder b = new StringBuilder(token.Length + 4);
            // The first character never gets a gap before it, so a leading capital or digit stays
            // attached.
            b.Append(token[0]);
            for (int i = 1; i < token.Length; i++) {
                char c = token[i];
                char prev = token[i - 1];
                bool boundary;

                // Two capitals in a row stay together unless the second starts a new lowercase
                // word, so "HEX" is not split letter by letter.
                if (Char.IsUpper(c) && (Char.IsLower(prev) || Char.IsDigit(prev))) {
                    // "cockpitLarge" -> "cockpit Large", "Mk3X" -> "Mk3 X"
                    boundary = true;
                } else if (Char.IsUpper(c) && Char.IsUpper(prev) &&
                           i + 1 < token.Length && Char.IsLower(token[i + 1])) {
                    // acronym end: "HEXDeck" -> "HEX Deck"
                    boundary = true;
                } else if (Char.IsDigit(c) && Char.IsLetter(prev)) {
                    // "L200" -> "L 200"
                    boundary = true;
                } else {
                    boundary = false;
                }

                if (boundary) b.Append(Gap);
                b.Append(c);
            }
            return b.ToString();
        }
    }
}
