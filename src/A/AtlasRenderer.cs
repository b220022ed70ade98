/*
 * Draws UI elements as textured quads through Unity's immediate-mode GL API, grouping them into
 * batches. cmm must run first: it records the screen size, fills the quad pool, builds a small
 * white texture and creates two materials. A walks a container's elements and flushes whenever the
 * element layer changes, then picks a material for the new batch. Sprites, text labels and NB
 * elements each become one or more quads through NextQuad followed by CommitQuad. Flush draws the
 * pending quads and resets quadCount, which together with the quads array forms the shared batch
 * state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A {
    public sealed class AtlasRenderer {
        /// <summary>
        /// One reusable quad: four corners already transformed by the element's matrix, a UV range
        /// and a tint; pool instances are overwritten frame after frame rather than reallocated.
        /// </summary>
        protected sealed class Quad {
            public Vector3 BottomLeft;
            public Vector3 BottomRight;
            public Vector3 TopLeft;
            public Vector3 TopRight;
            public float U0;
            public float U1;
            public float V0;
            public float V1;
            public Color Tint;
        }
        protected int counter;
        protected Material defaultMaterial;
        protected Material alternateMaterial;
        /// <summary>
        /// Assigned only by SelectMaterial and used by Flush for SetPass, so it holds the material
        /// of the batch currently being filled.
        /// </summary>
        protected Material currentMaterial;
        protected List<Mesh> meshes = new List<Mesh>();
        /// <summary>
        /// Pool of reused quads; cmm fills every slot and NextQuad fills the slots it adds when
        /// growing.
        /// </summary>
        protected Quad[] quads = new Quad[EW.A(44821)];
        protected int quadCount;
        protected float screenWidth;
        protected float screenHeight;
        protected FastTexture whiteTexture;
        protected static bool staticFlag;

        static AtlasRenderer() {
            staticFlag = EW.A(44825) != 0;
        }


        /// <summary>
        /// Returns the slot at quadCount without advancing it; only CommitQuad advances the count,
        /// so a quad fetched but never committed is handed out again by the next call. When the
        /// pool is full it grows by a fixed step, copying existing references and putting fresh
        /// Quads in the new slots.
        /// </summary>
        protected Quad NextQuad() {
            if (quads.Length == quadCount) {
                Quad[] grown = new Quad[quads.Length + EW.A(44545)];
                for (int i = EW.A(44549); i < quads.Length; i += EW.A(44553)) {
                    grown[i] = quads[i];
                }
                for (int j = quads.Length; j < grown.Length; j += EW.A(44557)) {
                    grown[j] = new Quad();
                }
                quads = grown;
            }
            return quads[quadCount];
        }


        /// <summary>
        /// Must run before A, because NextQuad returns pool slots that are null until filled here,
        /// and A reads whiteTexture and both materials.
        /// </summary>
        public void cmm() {
            screenWidth = Stage.ScreenWidth;
            screenHeight = Stage.ScreenHeight;
            int i;
            for (i = EW.A(44561); i < quads.Length; i += EW.A(44565)) {
                quads[i] = new Quad();
            }
            // Builds the plain texture used for untextured rectangles and as the default in
            // SelectMaterial, setting each pixel to white before Apply uploads it.
            Texture2D texture = new Texture2D(EW.A(44569), EW.A(44573), (TextureFormat)EW.A(44577), EW.A(44581) != 0);
            for (int y = EW.A(44585); y < EW.A(44605); y += EW.A(44601)) {
                for (int x = EW.A(44589); x < EW.A(44597); x += EW.A(44593)) {
                    texture.SetPixel(x, y, Color.white);
                }
            }
            texture.Apply(EW.A(44609) != 0);
            whiteTexture = new FastTexture(texture);
            // The two materials differ only in shader; SelectMaterial chooses between them per
            // batch.
            defaultMaterial = new Material(Shader.Find(DW.A(26125)));
            alternateMaterial = new Material(Shader.Find(DW.A(12931)));
        }


        /// <summary>
        /// Returns early with nothing pending; otherwise issues every pending quad in one
        /// GL.Begin/GL.End block under a pixel matrix sized from the screen, then resets the count.
        /// </summary>
        protected void Flush() {
            if (quadCount == 0) {
                return;
            }
            GL.PushMatrix();
            currentMaterial.SetPass(EW.A(44613));
            GL.LoadPixelMatrix(EW.cgr(44617), ((float)(Stage.ScreenWidth - EW.A(44621))), EW.cgr(44625), ((float)(Stage.ScreenHeight - EW.A(44629))));
            GL.Begin(EW.A(44633));
            for (int i = EW.A(44637); i < quadCount; i += EW.A(44641)) {
                Quad quad = quads[i];
                // Colour and texture coordinate are set before each vertex, because GL attaches
                // the current values to every vertex it emits.
                GL.Color(quad.Tint);
                GL.TexCoord2(quad.U0, quad.V1);
                GL.Vertex(quad.TopLeft);
                GL.Color(quad.Tint);
                GL.TexCoord2(quad.U1, quad.V1);
                GL.Vertex(quad.TopRight);
                GL.Color(quad.Tint);
                GL.TexCoord2(quad.U1, quad.V0);
                GL.Vertex(quad.BottomRight);
                GL.Color(quad.Tint);
                GL.TexCoord2(quad.U0, quad.V0);
                GL.Vertex(quad.BottomLeft);
            }
            GL.End();
            GL.PopMatrix();
            quadCount = EW.A(44645);
        }


        /// <summary>
        /// For atlas textures, remaps the quad's local UVs into the atlas sub-rectangle. Example:
        /// UVRect xMin 0.5 and width 0.25 turns U0 = 0 into 0.5 and U1 = 1 into 0.75. The count is
        /// advanced only here, which commits the slot.
        /// </summary>
        protected void CommitQuad(FastTexture texture, Quad quad) {
            if (texture.InAtlas) {
                Rect uvRect = texture.UVRect;
                quad.U0 = uvRect.xMin + quad.U0 * uvRect.width;
                quad.V0 = uvRect.yMin + quad.V0 * uvRect.height;
                quad.U1 = uvRect.xMin + quad.U1 * uvRect.width;
                quad.V1 = uvRect.yMin + quad.V1 * uvRect.height;
            }
            quadCount += EW.A(44649);
        }


        /// <summary>
        /// Picks the texture from the element type: a sprite's texture, a label's font texture, or
        /// else the white texture. The alternate material is used only when the texture's shader
        /// type is nonzero and equal to one specific value. Because the texture is set on a shared
        /// material, the previous batch must be flushed first.
        /// </summary>
        protected void SelectMaterial(L element) {
            FastTexture texture = whiteTexture;
            TB sprite;
            if ((sprite = element as TB) != null) {
                texture = sprite.Texture;
            }
            TextLabel label;
            if ((label = element as TextLabel) != null) {
                texture = label.FontTexture;
            }
            BT shaderType = texture.Shader;
            if (shaderType == 0 || (int)shaderType != EW.A(44653)) {
                defaultMaterial.SetTexture(DW.A(26162), texture.Texture);
                currentMaterial = defaultMaterial;
            }
            else {
                alternateMaterial.SetTexture(DW.A(26162), texture.Texture);
                currentMaterial = alternateMaterial;
            }
        }


        /// <summary>
        /// Skips all drawing when the container's scene has its C flag set. counter is reset here
        /// but not read anywhere else in this class.
        /// </summary>
        public void A(AC container) {
            if (container.A != null && container.A.Scene != null && container.A.Scene.C) {
                return;
            }
            counter = EW.A(44657);
            int currentLayer = EW.A(44661);
            foreach (L element in container.A()) {
                if (currentLayer != element.Layer) {
                    // Flushing before SelectMaterial keeps each batch on the material and texture
                    // it was built with, since SelectMaterial changes the shared material's
                    // texture.
                    Flush();
                    SelectMaterial(element);
                    currentLayer = element.Layer;
                }
                TB sprite;
                if ((sprite = element as TB) != null) {
                    Quad quad = NextQuad();
                    // Corners are built around the element's centre from half its size, then moved
                    // by its transform matrix.
                    Matrix4x4 matrix = ((L)sprite).B();
                    float halfWidth = sprite.Width * EW.cgr(44665);
                    float halfHeight = sprite.Height * EW.cgr(44669);
                    quad.BottomLeft = matrix.MultiplyPoint(new Vector3(-halfWidth, -halfHeight, EW.cgr(44673)));
                    quad.BottomRight = matrix.MultiplyPoint(new Vector3(halfWidth, -halfHeight, EW.cgr(44677)));
                    quad.TopLeft = matrix.MultiplyPoint(new Vector3(-halfWidth, halfHeight, EW.cgr(44681)));
                    quad.TopRight = matrix.MultiplyPoint(new Vector3(halfWidth, halfHeight, EW.cgr(44685)));
                    quad.Tint = sprite.Color;
                    quad.U0 = EW.cgr(44689);
                    quad.V0 = EW.cgr(44693);
                    quad.U1 = EW.cgr(44697);
                    quad.V1 = EW.cgr(44701);
                    CommitQuad(sprite.Texture, quad);
                }
                else {
                    TextLabel label;
                    if ((label = element as TextLabel) != null) {
                        FastFont font = label.Font;
                        FastTexture fontTexture = label.FontTexture;
                        // Size of one texel, used to turn glyph coordinates given in pixels into
                        // UVs.
                        float texelWidth = EW.cgr(44705) / fontTexture.Width;
                        float texelHeight = EW.cgr(44709) / fontTexture.Height;
                        string text = label.Text;
                        float width = label.Width;
                        float height = label.Height;
                        float startX = -width * EW.cgr(44713);
                        float startY = -height * EW.cgr(44717);
                        // Measures the whole string so that scaleX and scaleY stretch the glyphs
                        // to fill the label's width and height.
                        FastFont.EV metrics = font.A(text, EW.cgr(44721));
                        float scaleX = width / metrics.bss;
                        float scaleY = height / metrics.B;
                        float penX = startX;
                        float penY = startY;
                        Matrix4x4 matrix = ((L)label).B();
                        for (int i = EW.A(44725); i < text.Length; i += EW.A(44769)) {
                            char ch = text[i];
                            // Three specific character codes are replaced by one substitute
                            // character before the font lookup.
                            if (text[i] == EW.A(44729) || text[i] == EW.A(44733) || text[i] == EW.A(44737)) {
                                ch = ((char)EW.A(44741));
                            }
                            // Characters beyond the font table are skipped without moving the pen.
                            if (ch < font.Chars.Length) {
                                FastFont.CV glyph = font.Chars[ch];
                                float offsetX = glyph.C * scaleX;
                                float offsetY = glyph.D * scaleY;
                                float advance = glyph.E * scaleX;
                                float glyphWidth = glyph.bsq * scaleX;
                                float glyphHeight = glyph.bsr * scaleY;
                                float halfGlyphWidth = glyphWidth * EW.cgr(44745);
                                float halfGlyphHeight = glyphHeight * EW.cgr(44749);
                                Quad quad = NextQuad();
                                // Y values are negated, which flips the glyph layout vertically
                                // before the transform is applied.
                                quad.BottomLeft = matrix.MultiplyPoint(new Vector3(penX + offsetX, -(penY + offsetY), EW.cgr(44753)));
                                quad.BottomRight = matrix.MultiplyPoint(new Vector3(penX + offsetX + glyphWidth, -(penY + offsetY), EW.cgr(44757)));
                                quad.TopLeft = matrix.MultiplyPoint(new Vector3(penX + offsetX, -(penY + offsetY + glyphHeight), EW.cgr(44761)));
                                quad.TopRight = matrix.MultiplyPoint(new Vector3(penX + offsetX + glyphWidth, -(penY + offsetY + glyphHeight), EW.cgr(44765)));
                                quad.Tint = label.Color;
                                quad.U0 = glyph.A * texelWidth;
                                quad.V0 = glyph.B * texelHeight;
                                quad.U1 = (glyph.A + glyph.bsq) * texelWidth;
                                // V1 takes the glyph's B coordinate minus its height, whereas U1
                                // adds the width.
                                quad.V1 = (glyph.B - glyph.bsr) * texelHeight;
                                CommitQuad(label.FontTexture, quad);
                                // penY never changes, so all glyphs are laid out on a single line.
                                penX += advance;
                            }
                        }
                    }
                    else {
                        NB rect;
                        if ((rect = element as NB) != null) {
                            Quad quad = NextQuad();
                            Matrix4x4 matrix = ((L)rect).B();
                            float halfWidth = rect.Width * EW.cgr(44773);
                            float halfHeight = rect.Height * EW.cgr(44777);
                            quad.BottomLeft = matrix.MultiplyPoint(new Vector3(-halfWidth, -halfHeight, EW.cgr(44781)));
                            quad.BottomRight = matrix.MultiplyPoint(new Vector3(halfWidth, -halfHeight, EW.cgr(44785)));
                            quad.TopLeft = matrix.MultiplyPoint(new Vector3(-halfWidth, halfHeight, EW.cgr(44789)));
                            quad.TopRight = matrix.MultiplyPoint(new Vector3(halfWidth, halfHeight, EW.cgr(44793)));
                            // The alpha comes from rect.Alpha instead of the colour's own alpha.
                            quad.Tint = new Color(rect.Color.r, rect.Color.g, rect.Color.b, rect.Alpha);
                            // Insets the UVs by a texel fraction on each edge of the white
                            // texture.
                            float insetU = EW.cgr(44797) / whiteTexture.Width;
                            float insetV = EW.cgr(44801) / whiteTexture.Height;
                            quad.U0 = EW.cgr(44805) + insetU;
                            quad.V0 = EW.cgr(44809) + insetV;
                            quad.U1 = EW.cgr(44813) - insetU;
                            quad.V1 = EW.cgr(44817) - insetV;
                            CommitQuad(whiteTexture, quad);
                        }
                    }
                }
            }
            // Draws the last batch, which no layer change has flushed.
            Flush();
        }
    }
}
