using UnityEngine;

namespace A
{
    public class TextNode : NB
    {
        public static string SharedText;

        // Properties
        public string Text { get { return text; } set { if (text != value) { text = value; } } }
        public FastFont Font { get { return font; } set { font = value; } }
        public FastTexture FontTexture
        {
            get
            {
                return fontTexture;
            }
            
            set
            {
                // The object cast forces a reference comparison, so only a different instance
                // triggers the update. The update leaves Text as it is.
                if ((object)fontTexture != (object)value)
                {
                    fontTexture = value;
                    TextureName = fontTexture == null ? EW.A(2825) : fontTexture.MainTextureUniqueID;
                }
            }
        }

        /// <summary>
        /// The font texture's MainTextureUniqueID, kept for batching as TextureSprite keeps its
        /// texture's; a fixed value without texture.
        /// </summary>
        public int TextureName;

        // Fields
        private FastFont font;
        private FastTexture fontTexture;
        private string text = string.Empty;

        // Update the size of this TextNode for line wrapping purposes.
        public void UpdateSize()
        {
            float width = 0f;
            float height = 0f;

            // Measures from the font alone; UpdateSizeWithText measures Text.
            font.A(out width, out height);

            Width = width;
            Height = height;
        }

        public void UpdateSizeScaled()
        {
            // Measuring first means repeated calls never compound the factor. FixX and FixY may
            // differ, while the NoStretch forms scale both axes alike.
            UpdateSize();
            Width = Width * Stage.FixX;
            Height = Height * Stage.FixY;
        }

        public void UpdateSizeNoStretch()
        {
            UpdateSize();
            Width = Width * Stage.FixNoStretch;
            Height = Height * Stage.FixNoStretch;
        }

        // Update the size of this TextNode for line wrapping purposes, measuring its text.
        public void UpdateSizeWithText()
        {
            float width = 0f;
            float height = 0f;

            font.A(out width, out height, Text);

            Width = width;
            Height = height;
        }

        public void UpdateSizeWithTextScaled()
        {
            UpdateSizeWithText();
            Width = Width * Stage.FixX;
            Height = Height * Stage.FixY;
        }

        public void UpdateSizeWithTextNoStretch()
        {
            UpdateSizeWithText();
            Width = Width * Stage.FixNoStretch;
            Height = Height * Stage.FixNoStretch;
        }
    }
}
