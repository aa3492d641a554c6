// Stand-in for the client's shared UI settings (Garvanex.Controls.UiGlobals): colors, formatters, 16-pixel images and comparers.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using DevExpress.Utils;
using Garvanex.Infrastructure.Tools.Formatters;

namespace Garvanex.Controls
{
    public static class UiGlobals
    {
        public static Color FooterBackColor { get; } = Color.FromArgb(236, 238, 241);

        /// <summary>
        /// The grey of text that stands for something disabled or left out.
        /// </summary>
        public static Color DisabledTextColor { get; } = Color.Gray;

        public static IFormatterCollection FormaterCollection { get; } = new FormatterCollection();

        public static ImageStore ImageStore16 { get; } = new ImageStore(16);

        public static ComparerSet Comparers { get; } = new ComparerSet();

        /// <summary>
        /// One placeholder image per ImageType name, keyed by that name: blank (None) or a
        /// plain pale square.
        /// </summary>
        public sealed class ImageStore
        {
            internal ImageStore(int size)
            {
                ImageCollection = new ImageCollection(new Size(size, size));
                foreach (var name in Enum.GetNames(typeof(ImageType)))
                {
                    var image = new Bitmap(size, size);
                    if (name != nameof(ImageType.None))
                    {
                        using (var g = Graphics.FromImage(image))
                        using (var brush = new SolidBrush(Color.FromArgb(176, 190, 210)))
                            g.FillRectangle(brush, 2, 2, size - 4, size - 4);
                    }
                    ImageCollection.AddImage(image, name);
                }
            }

            public ImageCollection ImageCollection { get; }
        }

        public sealed class ComparerSet
        {
            /// <summary>
            /// Compares the text of two values, case-insensitively in the current culture; null is
            /// the empty text.
            /// </summary>
            public IComparer DefaultStringComparer { get; } = new TextComparer();

            private sealed class TextComparer : IComparer
            {
                public int Compare(object x, object y)
                {
                    var culture = CultureInfo.CurrentCulture;
                    return string.Compare(Convert.ToString(x, culture), Convert.ToString(y, culture), culture, CompareOptions.IgnoreCase);
                }
            }
        }
    }
}
