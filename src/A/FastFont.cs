/*
 * Reads a font description from a text asset into a glyph table indexed by character code, and
 * measures text width from it. B makes two passes: the first finds the highest glyph id to size
 * m_chars, the second rereads from the start and fills font values and each glyph's position,
 * size, offsets and advance. When two textures share one atlas, glyph positions are shifted by the
 * difference between their UV rects. The measuring methods add up glyph advances times a scale and
 * report font size times that scale as height, and they need Chars to be loaded first.
 */
using UnityEngine;

namespace A
{
    public sealed class FastFont
    {
        /// <summary>
        /// Values from the info and common lines: A size, B bold, C base, D italic, E padding.
        /// </summary>
        public struct DV
        {
            public int A;
            public int B;
            public int C;
            public int D;
            public int E;
            public int F;
        }

        /// <summary>
        /// Measurement result: bss is the summed width and B the height.
        /// </summary>
        public struct EV
        {
            public int A;
            public float bss;
            public float B;
        }

        /// <summary>
        /// One glyph: A and B position with atlas offsets, bsq and bsr size, C x offset, D adjusted
        /// y offset, E advance.
        /// </summary>
        public sealed class CV
        {
            public float A;
            public float B;
            public int bsq;
            public int bsr;
            public int C;
            public int D;
            public int E;

            /// <summary>
            /// E, the pen's advance, under the name PurchasePanel uses.
            /// </summary>
            public int Advance
            {
                get { return this.E; }
            }
        }

        /// <summary>
        /// Set from the info size; used for y offsets during parsing and for measured height.
        /// </summary>
        protected int m_fontSize = 0;
        protected CV[] m_chars;
        public CV[] Chars { get{ return m_chars; } }
        public CV[] Glyphs { get{ return m_chars; } }
        public bool A(TextAsset a)
        {

            // Loads without atlas offsets, so both stay zero.
            return this.B(a, null, null);
        }

        public bool B(TextAsset a, FastTexture b, FastTexture g)
        {
            DV info = new DV();
            char[] separators = new char[2] { ' ', ';' };
            float offsetX = 0f; float offsetY = 0f;

            if (b != null && g != null)
            {
                // Offsets apply only when both textures are in an atlas with the same main texture
                // id.
                if (b.InAtlas && g.InAtlas && b.MainTextureUniqueID == g.MainTextureUniqueID)
                {
                    UnityEngine.Rect uvRect = g.UVRect;
                    // UV difference times texture width: xMin 0.25 against 0.0 on a 1024 width
                    // gives 256.
                    offsetX = (uvRect.xMin - b.UVRect.xMin) * ((Texture)b.Texture).width;
                    // The vertical offset is halved when g's shader is BT.B.
                    float scaleY = (g.Shader == BT.B) ? 0.5f : 1f;
                    { UnityEngine.Rect rect = g.UVRect; offsetY = (rect.yMax - b.UVRect.yMax) * ((Texture)b.Texture).height * scaleY + b.Height - g.Height; }
                }
            }

            System.IO.MemoryStream m;
            System.IO.StreamReader s;
            m = new System.IO.MemoryStream(a.bytes);

            s = new System.IO.StreamReader(m);

            int charCount = 0;
            string line;
            // First pass: ids 32 and 126 give charCount 127.
            while ((line = s.ReadLine()) != null)
            {
                string[] tokens = line.Split(separators);
                if (tokens[0] == "chars")
                {
                    // Tokens alternate key and value from index 1, split on spaces and semicolons.
                    for (int i = 1; i < tokens.Length; i += 2)
                    {
                        if (tokens[i] == "id")
                        {
                            int id = int.Parse(tokens[i + 1]);
                            if (id >= charCount)
                            {
                                charCount = id + 1;
                            }
                        }
                    }
                }
            }

            // Glyph objects below the old length are reused, so loading again merges into them. If
            // the old array was longer, it keeps that length and its entries are kept as well.
            int org = (m_chars != null) ? m_chars.Length : 0;
            int add = Mathf.Max(charCount, org);
            CV[] chars = new CV[add];
            for (int i = 0; i < add; ++i)
            {
                chars[i] = (i >= org) ? new CV() : m_chars[i];
            }
            m_chars = chars;

            // Buffered data is discarded before seeking so the second pass really starts at byte
            // 0.
            s.DiscardBufferedData();
            s.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            s.BaseStream.Position = 0;

            while ((line = s.ReadLine()) != null)
            {
                string[] tokens = line.Split(separators);
                if (tokens[0] == "common")
                {
                    for (int i = 1; i < tokens.Length; i += 2)
                    {
                        if (tokens[i] == "base")
                        {
                            info.C = int.Parse(tokens[i + 1]);
                        }
                        // scaleW and scaleH, the texture dimensions, are not used: the offsets
                        // computed above stay in use for every later chars line.
                    }
                }
                else
                {
                    // Padding, bold and size are read as soon as they appear, so an info line must
                    // come before the chars lines that use them.
                    if (tokens[0] == "info")
                    {
                        for (int i = 1; i < tokens.Length; i += 2)
                        {
                            switch (tokens[i])
                            {
                                case "size":
                                    info.A = int.Parse(tokens[i + 1]);
                                    m_fontSize = info.A;
                                    break;
                                case "bold":
                                    info.B = int.Parse(tokens[i + 1]);
                                    break;
                                case "italic":
                                    info.D = int.Parse(tokens[i + 1]);
                                    break;
                                case "padding":
                                    info.E = int.Parse(tokens[i + 1]);
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (tokens[0] == "chars")
                        {
                            // Until an id key is read, values go to glyph 0.
                            int charId = 0;
                            for (int i = 1; i < tokens.Length; i += 2)
                            {
                                switch (tokens[i])
                                {
                                    case "id":
                                        charId = int.Parse(tokens[i + 1]);
                                        break;
                                    case "x":
                                        m_chars[charId].A = int.Parse(tokens[i + 1]) + offsetX;
                                        break;
                                    case "y":
                                        // Padding minus y plus offsetY: padding 2, y 10, offset 0
                                        // gives -8.
                                        m_chars[charId].B = info.E - int.Parse(tokens[i + 1]) + offsetY;
                                        break;
                                    case "width":
                                        m_chars[charId].bsq = int.Parse(tokens[i + 1]);
                                        break;
                                    case "height":
                                        m_chars[charId].bsr = int.Parse(tokens[i + 1]);
                                        break;
                                    case "xoffset":
                                        m_chars[charId].C = int.Parse(tokens[i + 1]);
                                        break;
                                    case "yoffset":
                                        // Adds the bold value and subtracts font size: yoffset 5,
                                        // bold 0, size 32 gives -27.
                                        m_chars[charId].D = int.Parse(tokens[i + 1]) + info.B - m_fontSize;
                                        break;
                                    case "xadvance":
                                        m_chars[charId].E = int.Parse(tokens[i + 1]);
                                        break;
                                }
                            }

                        }
                    }
                }
            }

            s.Close();
            s.Dispose();
            m.Close();
            m.Dispose();

            // Always true; a malformed number throws from int.Parse instead.
            return true;
        }

        /// <summary>
        /// '(', '[' and '{' are measured as 'c', and codes beyond the table add nothing; advances
        /// 10 and 12 at scale 0.5 give 11.
        /// </summary>
        public EV A(string a, float b)
        {
            EV result = new EV();

            for (int i = 0; i < a.Length; i++)
            {
                char c = a[i];
                if (a[i] == '(' || a[i] == '[' || a[i] == '{')
                {
                    c = 'c';
                }
                int code = (int)c;
                if (code < this.Chars.Length)
                {
                    CV glyph = this.Chars[code];
                    float advance = glyph.E * b;
                    result.bss += advance;
                }
            }
            // Height depends only on font size and scale, not on the text.
            result.B = m_fontSize * b;

            return result;
        }

        /// <summary>
        /// Measures a fixed sample string instead of caller text.
        /// </summary>
        public EV A(float a)
        {
            string s = "         Intercession 00000000000000";
            EV result = new EV();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                int code = (int)c;
                if (code < this.Chars.Length)
                {
                    CV glyph = this.Chars[code];
                    float advance = glyph.E * a;
                    result.bss += advance;
                }
            }
            result.B = m_fontSize * a;

            return result;
        }

        /// <summary>
        /// Width and height of the sample string at scale 1.
        /// </summary>
        public void A(out float a, out float b)
        {
            EV r;
            r = this.A(1f);
            a = r.bss;
            b = r.B;
        }

        /// <summary>
        /// Width and height of g at scale 1.
        /// </summary>
        public void A(out float a, out float b, string g)
        {
            EV r;
            r = this.A(g, 1f);
            a = r.bss;
            b = r.B;
        }
    }
}
