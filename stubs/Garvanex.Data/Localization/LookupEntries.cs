// Stand-in for the client's localization helpers (Garvanex.Data.Localization).
using System;
using System.Collections.Generic;
using System.Linq;
using Garvanex.Infrastructure.Tools.Formatters;
using Garvanex.Infrastructure.Utililities;

namespace Garvanex.Data.Localization
{
    public static class LookupEntryExtensions
    {
        private static readonly IValueFormatter DisplayName = new FormatterCollection().EnumDisplayNameFormatter;

        /// <summary>
        /// One entry per enum value: the value itself and the name of its [Display] attribute
        /// (read through its resource type), or the value's own name without one.
        /// </summary>
        public static IEnumerable<ILookupEntry> ToLookupEntries<T>(this IEnumerable<T> values) where T : struct, Enum
        {
            return values.Select(x => (ILookupEntry)new EnumLookupEntry(x, x.FormatWith(DisplayName))).ToList();
        }

        private class EnumLookupEntry : ILookupEntry
        {
            public EnumLookupEntry(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; }

            public string Text { get; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
