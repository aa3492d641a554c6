// Stand-in for the client's value formatters (Garvanex.Infrastructure.Tools.Formatters).
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Garvanex.Infrastructure.Tools.Formatters
{
    /// <summary>
    /// Turns a value into the text shown for it.
    /// </summary>
    public interface IValueFormatter
    {
        string Format(object value, IFormatProvider formatProvider);
    }

    public interface IFormatterCollection
    {
        IValueFormatter EnumDisplayNameFormatter { get; }
        IValueFormatter ImageTypeToHtmlStringFormatter { get; }
        IValueFormatter YesNoFormatter { get; }
    }

    public class FormatterCollection : IFormatterCollection
    {
        public IValueFormatter EnumDisplayNameFormatter { get; } = new DelegateFormatter(FormatEnumDisplayName);

        /// <summary>
        /// Gives the html tag that names an image of an image collection, e.g. "&lt;image=Device&gt;".
        /// </summary>
        public IValueFormatter ImageTypeToHtmlStringFormatter { get; } = new DelegateFormatter((v, p) => v == null ? string.Empty : "<image=" + v + ">");

        public IValueFormatter YesNoFormatter { get; } = new DelegateFormatter((v, p) => v is bool b ? (b ? "Да" : "Нет") : Convert.ToString(v, p));

        /// <summary>
        /// An enum value shows the name of its [Display] attribute, read through its resource type;
        /// a value without one shows its own name, and null shows nothing.
        /// </summary>
        private static string FormatEnumDisplayName(object value, IFormatProvider provider)
        {
            if (value == null)
                return string.Empty;
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var display = field?.GetCustomAttribute<DisplayAttribute>();
            return display?.GetName() ?? value.ToString();
        }

        private class DelegateFormatter : IValueFormatter
        {
            private readonly Func<object, IFormatProvider, string> _format;

            public DelegateFormatter(Func<object, IFormatProvider, string> format)
            {
                _format = format;
            }

            public string Format(object value, IFormatProvider formatProvider)
            {
                return _format(value, formatProvider);
            }
        }
    }
}
