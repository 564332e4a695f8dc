using System;
using System.Drawing;

namespace ALRIRIO
{
    /// <summary>
    /// A font setting (name and size) read from the INI, which creates the Font objects.
    /// </summary>
    public class CustomizableLogicFontManager
    {
        private const float DEFAULT_FONT_SIZE = 9f;

        public string FontName { get; set; }

        public float FontSize { get; set; }

        public CustomizableLogicFontManager()
        {
            FontName = string.Empty;
            FontSize = 0f;
        }

        public CustomizableLogicFontManager(string strFontName, float fFontSize)
        {
            FontName = strFontName;
            FontSize = fFontSize;
        }

        /// <summary>Size to use: the set size, or the default when none is set.</summary>
        public float EffectiveSize
        {
            get { return (FontSize > 0f) ? FontSize : DEFAULT_FONT_SIZE; }
        }

        /// <summary>Creates a new font for this setting (the style of the given font is kept).</summary>
        public Font ChangeFont(Font baseFont)
        {
            FontStyle style = (baseFont != null) ? baseFont.Style : FontStyle.Regular;
            return CreateFont(style);
        }

        /// <summary>Creates a new font for this setting.</summary>
        public Font CreateFont()
        {
            return CreateFont(FontStyle.Regular);
        }

        /// <summary>Creates a new font for this setting with the given style.</summary>
        public Font CreateFont(FontStyle style)
        {
            try
            {
                if (!string.IsNullOrEmpty(FontName))
                {
                    return new Font(FontName, EffectiveSize, style);
                }
            }
            catch (ArgumentException)
            {
            }
            return new Font(SystemFonts.DefaultFont.FontFamily, EffectiveSize, style);
        }

        /// <summary>Disposes a font made by ChangeFont/CreateFont (system fonts are left alone).</summary>
        public static void DeleteFont(Font font)
        {
            if (font == null)
            {
                return;
            }
            if (font.IsSystemFont)
            {
                return;
            }
            if (object.ReferenceEquals(font, Control_DefaultFont))
            {
                return;
            }
            font.Dispose();
        }

        private static Font Control_DefaultFont
        {
            get { return System.Windows.Forms.Control.DefaultFont; }
        }
    }
}
