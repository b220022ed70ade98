/*
 * Wraps a string into TextLabel lines within a width and places them around Position with an
 * alignment and line spacing. SetText releases the old labels, sizes the array with CountLines,
 * takes labels from context.get_A().A(), fills them word by word and ends with UpdateLayout.
 * Color, layer, depth, opacity and scale are cached in fields, so labels built by a later SetText
 * get them too.
 */
namespace A {
    public class WrappedText {
        protected TextLabel[] lines;
        protected int currentLine;
        protected int lineCount;
        protected AC context;
        protected FastFont font;
        protected FastTexture texture;
        protected float fontScale = EW.cgr(2064);
        private float scale = EW.cgr(2068);
        protected WrappedText.TextAlign alignment = (WrappedText.TextAlign)EW.A(2072);
        protected float opacity = EW.cgr(2076);
        protected float lineHeight;
        protected float depth;
        protected UnityEngine.Color color;
        protected int layer;
        protected ESide side;
        protected UnityEngine.Vector2 size;
        protected UnityEngine.Vector2 position;
        protected float lineSpacing = EW.cgr(2080);
        public WrappedText(AC context, FastFont font, FastTexture texture, ESide side, float fontScale) {
            this.context = context;
            this.font = font;
            this.texture = texture;
            this.side = side;
            this.fontScale = fontScale;
            // The scale field is set from EW.cgr(2084), replacing its field initializer.
            this.scale = EW.cgr(2084);
        }
        public TextLabel[] Lines {
            get { return lines; }
        }
        public int LineCount {
            get { return lineCount; }
        }
        public float FontScale {
            get { return fontScale; }
            set { fontScale = value; }
        }
        public float Scale {
            get { return scale; }
            set {
                // UpdateLayout reads lines, so this setter expects SetText to have run.
                if (scale != value) {
                    scale = value;
                    UpdateLayout();
                }
            }
        }
        public WrappedText.TextAlign Alignment {
            get { return alignment; }
            set { alignment = value; }
        }
        public float LineSpacing {
            get { return lineSpacing; }
            set { lineSpacing = value; }
        }
        public UnityEngine.Vector2 Size {
            get { return size; }
            set { size = value; }
        }
        public UnityEngine.Vector2 Position {
            get { return position; }
            set {
                // A position equal in both components is ignored, so no layout pass runs.
                if (position.x != value.x || position.y != value.y) {
                    position = value;
                    UpdateLayout();
                }
            }
        }
        public void SetText(string text) {
            SetText(Position, size, text);
        }
        public void SetText(UnityEngine.Vector2 newPosition, UnityEngine.Vector2 newSize, string text) {
            // These fields are set directly, not through the Position setter, so no layout runs on
            // the old labels before they are released.
            size = newSize;
            position = newPosition;
            Release();
            // CountLines mirrors the break and skip tests of the loop below, so the array is sized
            // for the lines that loop fills.
            lineCount = CountLines(text, font, size.x);
            currentLine = EW.A(1892);
            lines = new TextLabel[lineCount];
            int i;
            for (i = EW.A(1896); i < lineCount; i += EW.A(1900)) {
                lines[i] = context.get_A().A();
                lines[i].set_B(font);
                lines[i].set_B(texture);
                ((L)lines[i]).set_B(color);
                lines[i].set_C(layer);
                lines[i].Rotation = depth;
                lines[i].set_F(opacity);
                lines[i].set_B(string.Empty);
                // Each label gets the cached style values and a scale of scale times fontScale, so
                // style set before this call carries over.
                lines[i].set_D(scale * fontScale);
            }
            float measuredWidth;
            // Measuring DW.A(8531) seeds lineHeight before the word loop; each measured word then
            // overwrites it.
            font.A(out measuredWidth, out lineHeight, DW.A(8531));
            string[] words = System.Text.RegularExpressions.Regex.Split(text, DW.A(8540));
            float lineWidth = EW.cgr(1904);
            int w;
            float wordWidth;
            bool lineBreak;
            for (w = EW.A(1908); w < words.Length; w += EW.A(1928)) {
                lineBreak = IsLineBreak(words[w]);
                font.A(out wordWidth, out lineHeight, words[w]);
                wordWidth *= fontScale * Stage.FixNoStretch;
                // A line-break word or an overflowing word advances the line only while
                // currentLine is below lineCount minus EW.A(1912), which keeps the index inside
                // the array.
                if (lineWidth + wordWidth > size.x || lineBreak) {
                    if (currentLine < lineCount - EW.A(1912)) {
                        lineWidth = EW.cgr(1916);
                        currentLine += EW.A(1920);
                    }
                }
                if (!lineBreak) {
                    // Line-break words are never appended. A word equal to DW.A(8547) is skipped
                    // while lineWidth equals EW.cgr(1924). A word still too wide for the remaining
                    // width is dropped.
                    if (lineWidth != EW.cgr(1924) || words[w] != DW.A(8547)) {
                        if (lineWidth + wordWidth <= size.x) {
                            TextLabel line = lines[currentLine];
                            line.set_B(string.Concat(line.get_B(), words[w]));
                            lineWidth += wordWidth;
                        }
                    }
                }
            }
            for (int j = EW.A(1932); j < lines.Length; j += EW.A(1936)) {
                lines[j].G();
            }
            UpdateLayout();
        }
        protected static bool IsLineBreak(string word) {
            // True only when the length equals EW.A(1940) and the character at EW.A(1944) equals
            // EW.A(1948); for any other length the result is EW.A(1952) != 0.
            bool lineBreak = (word.Length != EW.A(1940) ? EW.A(1952) : word[EW.A(1944)] == EW.A(1948) ? 1 : 0) != 0;
            return lineBreak;
        }
        public void Release() {
            if (lines != null) {
                for (int i = EW.A(1956); i < lines.Length; i += EW.A(1960)) {
                    context.get_A().A(lines[i]);
                }
            }
        }
        public void SetLayer(int newLayer) {
            layer = newLayer;
            for (int i = EW.A(1964); lines != null && i < lines.Length; i += EW.A(1968)) {
                lines[i].set_C(newLayer);
            }
        }
        public void SetDepth(float newDepth) {
            depth = newDepth;
            for (int i = EW.A(1972); lines != null && i < lines.Length; i += EW.A(1976)) {
                lines[i].Rotation = newDepth;
            }
        }
        protected void UpdateLayout() {
            float totalScale = scale * fontScale;
            // The horizontal shift uses Width times the label's current scale, which is set only
            // afterwards. Left divides that product by EW.cgr(1988), Right negates it over
            // EW.cgr(1992), and Center keeps EW.cgr(1984).
            for (int i = EW.A(1980); i < lines.Length; i += EW.A(2004)) {
                TextLabel line = lines[i];
                float offsetX = EW.cgr(1984);
                switch (alignment) {
                case WrappedText.TextAlign.Center:
                    break;
                case WrappedText.TextAlign.Left:
                    offsetX = line.Width * line.get_D() / EW.cgr(1988);
                    break;
                case WrappedText.TextAlign.Right:
                    offsetX = -line.Width * line.get_D() / EW.cgr(1992);
                    break;
                }
                // The vertical shift is lineHeight times (i minus (lines.Length minus EW.A(1996))
                // times EW.cgr(2000)), scaled by totalScale, LineSpacing and FixNoStretch. Each
                // line therefore sits one scaled line height below the previous one.
                UnityEngine.Vector2 offset = new UnityEngine.Vector2(offsetX, lineHeight * (i - (lines.Length - EW.A(1996)) * EW.cgr(2000)) * totalScale * LineSpacing * Stage.FixNoStretch);
                ((L)line).set_B(Position + offset);
                line.set_D(totalScale);
            }
        }
        public void SetOpacity(float newOpacity) {
            opacity = newOpacity;
            for (int i = EW.A(2008); lines != null && i < lines.Length; i += EW.A(2012)) {
                lines[i].set_F(newOpacity);
            }
        }
        public void SetColor(UnityEngine.Color newColor) {
            color = newColor;
            for (int i = EW.A(2016); lines != null && i < lines.Length; i += EW.A(2020)) {
                ((L)lines[i]).set_B(newColor);
            }
        }
        /// <summary>
        /// Compares Width alone, without the label scale that UpdateLayout multiplies in, starting
        /// from EW.cgr(2024).
        /// </summary>
        public float GetMaxWidth() {
            float maxWidth = EW.cgr(2024);
            for (int i = EW.A(2028); i < lines.Length; i += EW.A(2032)) {
                TextLabel line = lines[i];
                maxWidth = line.Width > maxWidth ? line.Width : maxWidth;
            }
            return maxWidth;
        }
        /// <summary>
        /// Uses fontScale and the same line-break and DW.A(8547) tests as SetText. Unlike SetText,
        /// it adds every kept word's width and never limits breaks.
        /// </summary>
        public int CountLines(string text, FastFont textFont, float maxWidth) {
            string[] words = System.Text.RegularExpressions.Regex.Split(text, DW.A(8540));
            float lineWidth = EW.cgr(2036);
            int count = EW.A(2040);
            for (int i = EW.A(2044); i < words.Length; i += EW.A(2060)) {
                float wordWidth, wordHeight;
                textFont.A(out wordWidth, out wordHeight, words[i]);
                wordWidth *= fontScale * Stage.FixNoStretch;
                bool lineBreak = IsLineBreak(words[i]);
                if (lineWidth + wordWidth > maxWidth || lineBreak) {
                    lineWidth = EW.cgr(2048);
                    count += EW.A(2052);
                }
                if (!lineBreak) {
                    if (lineWidth != EW.cgr(2056) || words[i] != DW.A(8547)) {
                        lineWidth += wordWidth;
                    }
                }
            }
            return count;
        }
        public enum TextAlign : int {
            Left = 0,
            Right = 1,
            Center = 2,
        }
    }
}
