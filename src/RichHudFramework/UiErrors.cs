using System;
using System.Collections.Generic;
using System.Text;

namespace RichHudFramework
{
    /// <summary>
    /// Collection of aggregated exceptions that occur in RichHudFramework assemblies
    /// </summary>
    public class AggregateException : Exception
    {
        public AggregateException(string aggregatedMsg) : base(aggregatedMsg) { }

        public AggregateException(IReadOnlyList<Exception> exceptions) : base(BuildMessage(exceptions)) { }

        public AggregateException(IReadOnlyList<AggregateException> exceptions) : base(BuildMessage(exceptions)) { }

        /// <summary>
        /// Each exception contributes its full ToString text, including type and stack trace.
        /// Entries are separated by a blank line, and the last is followed by a single newline.
        /// </summary>
        private static string BuildMessage<T>(IReadOnlyList<T> exceptions) where T : Exception
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < exceptions.Count; i++)
            {
                sb.AppendLine(exceptions[i].ToString());

                if (i < exceptions.Count - 1)
                    sb.AppendLine();
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Exception designed to be shown to players.
    /// Use when throwing exceptions that are caused by environmental failures
    /// rather than problems with the mod.
    /// </summary>
    public class KnownException : Exception
    {
        public KnownException() : base() { }

        public KnownException(string message) : base(message) { }

        public KnownException(string message, Exception innerException) : base(message, innerException) { }
    }
}
