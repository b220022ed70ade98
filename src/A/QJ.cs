/*
 * Parses an atlas description text and maps sprite names to regions of one atlas texture. The
 * constructor strips a set of strings from the text and splits it on one character into a flat
 * array. In that array a record is a name followed by numeric fields at fixed offsets, with
 * records a constant stride apart. A(FastTexture, bool) fills an existing FastTexture in place,
 * and A(string) returns a new one. Pixel coordinates are divided by the texture size, and v is
 * flipped so the data's y is measured from the other edge.
 */
namespace A
{
    using System;
    using UnityEngine;

    public sealed class QJ
    {
        protected string[] entries;
        protected Texture2D atlasTexture;
        protected static int reserved = EW.A(0xada1);

        /// <summary>
        /// All removals happen before the split, so stripped strings never appear inside entries.
        /// </summary>
        public QJ(Texture2D texture, TextAsset data)
        {
            this.atlasTexture = texture;
            string text = data.text;
            text = text.Replace(DW.A(0x6601), string.Empty);
            text = text.Replace(DW.A(0x2d6b), string.Empty);
            text = text.Replace(DW.A(0x6604), string.Empty);
            text = text.Replace(DW.A(0x6607), string.Empty);
            text = text.Replace(DW.A(0x660a), string.Empty);
            text = text.Replace(DW.A(0x647c), string.Empty);
            text = text.Replace(DW.A(0x27bc), string.Empty);
            text = text.Replace(DW.A(0x2163), string.Empty);
            char[] separators = new char[EW.A(0xad95)];
            separators[EW.A(0xad99)] = DW.A(0x2d5c)[EW.A(0xad9d)];
            this.entries = text.Split(separators);
        }

        public void A(FastTexture texture, bool dualTexture)
        {
            // Matches only at record starts, stepping by the stride. Convert.ToSingle and
            // Convert.ToInt32 throw on non-numeric fields, and a truncated last record throws
            // IndexOutOfRangeException.
            for (int i = EW.A(0xad3d); i < this.entries.Length; i += EW.A(0xad6d))
            {
                if (string.Equals(this.entries[i], texture.Name))
                {
                    // In dual mode the v values use the texture height divided by a constant
                    // rather than the full height.
                    int atlasHeight = !dualTexture ? ((Texture) this.atlasTexture).height : (((Texture) this.atlasTexture).height / EW.A(0xad41));
                    float u = Convert.ToSingle(this.entries[i + EW.A(0xad45)]) / ((Texture) this.atlasTexture).width;
                    float top = EW.cgr(0xad49) - (Convert.ToSingle(this.entries[i + EW.A(0xad4d)]) / ((float) atlasHeight));
                    float width = Convert.ToSingle(this.entries[i + EW.A(0xad51)]) / ((Texture) this.atlasTexture).width;
                    float height = Convert.ToSingle(this.entries[i + EW.A(0xad55)]) / ((float) atlasHeight);
                    texture.MainTextureUniqueID = ((Texture) this.atlasTexture).GetNativeTextureID();
                    texture.InAtlas = EW.A(0xad59) != 0;
                    texture.Texture = this.atlasTexture;
                    // The rect's bottom is top − height, because top was flipped from the record's
                    // y.
                    texture.UVRect = new Rect(u, top - height, width, height);
                    texture.Width = Convert.ToInt32(this.entries[i + EW.A(0xad5d)]);
                    texture.Height = Convert.ToInt32(this.entries[i + EW.A(0xad61)]);
                    texture.Shader = (BT) (!dualTexture ? EW.A(0xad69) : EW.A(0xad65));
                    return;
                }
            }
            // With no match the FastTexture is left unchanged and only an error is logged.
            Debug.LogError(DW.A(0x65cd) + texture.Name + DW.A(0x65e0));
        }

        public FastTexture A(string name)
        {
            for (int i = EW.A(0xad71); i < this.entries.Length; i += EW.A(0xad91))
            {
                if (string.Equals(this.entries[i], name))
                {
                    float u = Convert.ToSingle(this.entries[i + EW.A(0xad75)]) / ((Texture) this.atlasTexture).width;
                    // Always uses the full texture height, whatever the dual setting.
                    float top = EW.cgr(0xad79) - (Convert.ToSingle(this.entries[i + EW.A(0xad7d)]) / ((Texture) this.atlasTexture).height);
                    float width = Convert.ToSingle(this.entries[i + EW.A(0xad81)]) / ((Texture) this.atlasTexture).width;
                    float height = Convert.ToSingle(this.entries[i + EW.A(0xad85)]) / ((Texture) this.atlasTexture).height;
                    return new FastTexture(((Texture) this.atlasTexture).GetNativeTextureID(), EW.A(0xad89) != 0, this.atlasTexture, new Rect(u, top - height, width, height), Convert.ToInt32(this.entries[i + EW.A(0xad5d)]), Convert.ToInt32(this.entries[i + EW.A(0xad61)]), (BT) EW.A(0xad8d));
                }
            }
            // Null when no entry has this name.
            return null;
        }
    }
}
