// Stand-in for the client's localization helpers (Garvanex.Data.Localization).
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using Garvanex.Infrastructure.Utililities;

namespace Garvanex.Data.Localization
{
    public static class LookupEntryExtensions
    {
        /// <summary>
        /// One entry per enum value: the value itself and the name of its [Display] attribute
        /// (read through its resource type), or the value's own name without one.
        /// </summary>
        public static IEnumerable<ILookupEntry> ToLookupEntries<T>(this IEnumerable<T> values) where T : struct, Enum
        {
            return values.Select(x => (ILookupEntry)new EnumLookupEntry(x, GetDisplayName(x))).ToList();
        }

        private static string GetDisplayName(object value)
        {
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var display = field?.GetCustomAttribute<DisplayAttribute>();
            return display?.GetName() ?? value.ToString();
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
