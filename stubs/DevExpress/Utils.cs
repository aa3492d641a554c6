// Stand-in for the grid suite's shared helpers (DevExpress.Utils): three-state flags, image collections and appearances.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>
    /// A flag that may also be left at its default, which each user of it defines.
    /// </summary>
    public enum DefaultBoolean
    {
        Default,
        True,
        False
    }

    /// <summary>
    /// Images of one size, looked up by key.
    /// </summary>
    public class ImageCollection
    {
        private readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();

        public ImageCollection(Size imageSize)
        {
            ImageSize = imageSize;
        }

        public Size ImageSize { get; }

        public void AddImage(Image image, string key)
        {
            _images[key] = image;
        }

        /// <summary>
        /// The image added under the key, or null.
        /// </summary>
        public Image GetImage(string key)
        {
            return key != null && _images.TryGetValue(key, out var image) ? image : null;
        }
    }

    /// <summary>
    /// Which properties of an appearance are in force; setting a property turns its flag on.
    /// </summary>
    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
    }

    /// <summary>
    /// Colors and font of one visual element; a property counts only while its Use flag is on.
    /// </summary>
    public class AppearanceObject
    {
        private Color _backColor;
        private Color _foreColor;
        private Font _font;

        public AppearanceOptions Options { get; } = new AppearanceOptions();

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; Options.UseBackColor = true; }
        }

        public Color ForeColor
        {
            get { return _foreColor; }
            set { _foreColor = value; Options.UseForeColor = true; }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; Options.UseFont = value != null; }
        }
    }
}
