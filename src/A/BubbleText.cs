/*
 * Lays out text as a stack of TextLabel lines around a position. SetText counts the lines, takes
 * that many labels from context.get_A().A(), then fills them word by word and records each line's
 * vertical offset. SetScale, SetLayer, SetDepth and SetOpacity then adjust those labels, so they
 * rely on SetText having run. Release hands the labels back through context.get_A().A(label).
 */
namespace A {
    public sealed class BubbleText {
        protected TextLabel[] lines;
        protected int currentLine;
        protected int lineCount;
        protected AC context;
        protected UnityEngine.Vector2 cursor;
        protected UnityEngine.Vector2 limit;
        protected FastFont font;
        protected FastTexture texture;
        /// <summary>
        /// Cumulative vertical offset per line, starting from EW.cgr(2152) and growing by one line
        /// height at each wrap; SetScale indexes it by line number.
        /// </summary>
        protected System.Collections.Generic.List<float> lineOffsets;
        protected float lineHeight;
        protected UnityEngine.Vector2 offset = UnityEngine.Vector2.zero;
        public BubbleText(AC context, FastFont font, FastTexture texture) {
            this.context = context;
            this.font = font;
            this.texture = texture;
        }
        public int CurrentLine {
            get { return currentLine; }
            set { currentLine = value; }
        }
        public void SetText(UnityEngine.Vector2 position, UnityEngine.Vector2 size, string text, ESide side) {
            // Lines are counted before any word is placed so the label array has its final size;
            // wrapping stops at the last line, so words that do not fit there are dropped.
            lineCount = CountLines(text, font, size.x);
            currentLine = EW.A(2140);
            lines = new TextLabel[lineCount];
            int i;
            for (i = EW.A(2144); i < lineCount; i += EW.A(2148)) {
                lines[i] = context.get_A().A();
                lines[i].set_B(font);
                lines[i].set_B(texture);
                lines[i].set_B(string.Empty);
            }
            lineOffsets = new System.Collections.Generic.List<float>();
            lineOffsets.Add(EW.cgr(2152));
            // When side differs from EW.A(2156), the vertical start shifts by a term that shrinks
            // by EW.A(2168) per line; otherwise it is EW.A(2160) minus lineCount. Both are scaled
            // by Stage.FixNoStretch.
            float offsetY = (int)side != EW.A(2156) ? (EW.A(2164) - EW.A(2168) * lineCount) * Stage.FixNoStretch : (EW.A(2160) - lineCount) * Stage.FixNoStretch;
            offset = new UnityEngine.Vector2(EW.cgr(2172) * Stage.FixNoStretch - size.x / EW.cgr(2176), offsetY - size.y / EW.cgr(2180));
            string[] words = System.Text.RegularExpressions.Regex.Split(text, DW.A(8540));
            cursor = position + offset;
            limit = position + size + offset;
            for (int w = EW.A(2184); w < words.Length; w += EW.A(2212)) {
                lineHeight = EW.cgr(2188);
                float wordWidth;
                font.A(out wordWidth, out lineHeight, words[w]);
                wordWidth *= EW.cgr(2192) * Stage.FixNoStretch;
                lineHeight *= EW.cgr(2196) * Stage.FixNoStretch;
                // Wraps only while a later line remains. Each wrap resets x and appends the
                // previous offset plus this word's height, so with heights of 10 the offsets read
                // base, base+10, base+20.
                if (cursor.x + wordWidth > limit.x && currentLine < lineCount - EW.A(2200)) {
                    cursor.x = position.x + offset.x;
                    currentLine += EW.A(2204);
                    cursor.y += lineHeight;
                    lineOffsets.Add(lineHeight + lineOffsets[lineOffsets.Count - EW.A(2208)]);
                }
                // Each placed word re-anchors its label at the left edge and current y, appends
                // the word, refreshes the label with G() and I(), and sets it black.
                if (cursor.x + wordWidth <= limit.x) {
                    TextLabel line = lines[currentLine];
                    ((L)line).set_B(new UnityEngine.Vector2(position.x + offset.x, cursor.y));
                    line.set_B(string.Concat(line.get_B(), words[w]));
                    line.G();
                    line.I();
                    ((L)line).set_B(UnityEngine.Color.black);
                    cursor.x += wordWidth;
                }
            }
        }
        public void Release() {
            if (lines != null) {
                for (int i = EW.A(2216); i < lines.Length; i += EW.A(2220)) {
                    context.get_A().A(lines[i]);
                }
            }
        }
        public void SetLayer(int layer) {
            for (int i = EW.A(2224); i < lines.Length; i += EW.A(2228)) {
                lines[i].set_C(layer);
            }
        }
        public void SetDepth(float depth) {
            for (int i = EW.A(2232); i < lines.Length; i += EW.A(2236)) {
                lines[i].Rotation = depth;
            }
        }
        /// <summary>
        /// Each label drops the offset parts scaled by its current scale and adds them back at
        /// newScale. With offset.x 20, old scale 1 and new scale 2, the label moves 20 right.
        /// </summary>
        public void SetScale(float newScale) {
            for (int i = EW.A(2240); i < lines.Length; i += EW.A(2244)) {
                ((L)lines[i]).set_B(((L)lines[i]).get_B() - offset * lines[i].get_D() + offset * newScale);
                ((L)lines[i]).set_B(new UnityEngine.Vector2(((L)lines[i]).get_B().x, ((L)lines[i]).get_B().y - lineOffsets[i] * lines[i].get_D() + lineOffsets[i] * newScale));
                lineHeight *= newScale;
                lines[i].set_D(newScale);
            }
        }
        public void SetOpacity(float opacity) {
            for (int i = EW.A(2248); i < lines.Length; i += EW.A(2252)) {
                lines[i].set_F(opacity);
            }
        }
        /// <summary>
        /// Uses the same width test as SetText with EW.cgr(2268) as the factor. It returns count
        /// plus EW.A(2292) when count is at most EW.A(2284), and EW.A(2288) otherwise.
        /// </summary>
        public static int CountLines(string text, FastFont textFont, float maxWidth) {
            string[] words = System.Text.RegularExpressions.Regex.Split(text, DW.A(8540));
            float lineWidth = EW.cgr(2256);
            int count = EW.A(2260);
            for (int i = EW.A(2264); i < words.Length; i += EW.A(2280)) {
                float wordWidth, wordHeight;
                textFont.A(out wordWidth, out wordHeight, words[i]);
                wordWidth *= EW.cgr(2268) * Stage.FixNoStretch;
                if (lineWidth + wordWidth > maxWidth) {
                    lineWidth = EW.cgr(2272);
                    count += EW.A(2276);
                }
                lineWidth += wordWidth;
            }
            return count <= EW.A(2284) ? count + EW.A(2292) : EW.A(2288);
        }
    }
}
