using UnityEngine;

namespace A
{
    public sealed class TextNode : NB
    {
        public static string SharedText;

        // Properties
        public string Text { get { return text; } set { if (text != value) { text = value; } } }
        public FV Font { get { return font; } set { font = value; } }
        public FastTexture FontTexture
        {
            get
            {
                return fontTexture;
            }
            
            set
            {
                // The object cast forces a reference comparison, so only a different instance
                // triggers the update. The update overwrites Text, so set Text afterwards.
                if ((object)fontTexture != (object)value)
                {
                    fontTexture = value;
                    Text = fontTexture == null ? "@NIL" : fontTexture.MainTextureUniqueID;
                }
            }
        }

        // Fields
        private FV font;
        private FastTexture fontTexture;
        private string text = string.Empty;

        // Update the size of this TextNode for line wrapping purposes.
        public void UpdateSize()
        {
            float width = 0f;
            float height = 0f;

            // Measures from the font alone; UpdateSizeWithText measures Text.
            font.A(out width, out height);

            B = width;
            C = height;
        }

        public void UpdateSizeScaled()
        {
            // Measuring first means repeated calls never compound the factor. FixX and FixY may
            // differ, while the NoStretch forms scale both axes alike.
            UpdateSize();
            B = ((L)this).B * Stage.FixX;
            C = ((L)this).C * Stage.FixY;
        }

        public void UpdateSizeNoStretch()
        {
            UpdateSize();
            B = ((L)this).B * Stage.FixNoStretch;
            C = ((L)this).C * Stage.FixNoStretch;
        }

        // Update the size of this TextNode for line wrapping purposes, measuring its text.
        public void UpdateSizeWithText()
        {
            float width = 0f;
            float height = 0f;

            font.A(out width, out height, Text);

            B = width;
            C = height;
        }

        public void UpdateSizeWithTextScaled()
        {
            UpdateSizeWithText();
            B = ((L)this).B * Stage.FixX;
            C = ((L)this).C * Stage.FixY;
        }

        public void UpdateSizeWithTextNoStretch()
        {
            UpdateSizeWithText();
            B = ((L)this).B * Stage.FixNoStretch;
            C = ((L)this).C * Stage.FixNoStretch;
        }
    }
}
