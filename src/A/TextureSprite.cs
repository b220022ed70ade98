/*
 * Holds a FastTexture and sizes the sprite from that texture's dimensions, either unscaled or
 * scaled by the Stage FixX/FixY factors; assigning Texture keeps TextureName in step with it.
 */
using UnityEngine;

namespace A
{
    public sealed class TextureSprite : L
    {
        FastTexture texture;
        /// <summary>
        /// The texture's MainTextureUniqueID, kept for batching; a fixed value without texture.
        /// </summary>
        public int TextureName;
        public FastTexture Texture
        {
            get
            {
                return texture;
            }
            set
            {
                // The object casts make this a reference comparison, so reassigning the same
                // instance skips the refresh and any overloaded equality is bypassed.
                if ((object)texture != (object)value)
                {
                    texture = value;
                    TextureName = texture == null ? EW.A(2825) : texture.MainTextureUniqueID;
                }
            }
        }

        /// <summary>
        /// Texture must be assigned first.
        /// </summary>
        public void SetNativeSize()
        {
            Width = texture.Width;
            Height = texture.Height;
        }

        public void SetScaledSize()
        {
            Width = texture.Width * Stage.FixX;
            Height = texture.Height * Stage.FixY;
        }

        public void SetUniformScaledSize()
        {
            // The smaller factor keeps the aspect ratio: with FixX 2 and FixY 1.5, both sides
            // scale by 1.5.
            var x = Mathf.Min(Stage.FixX, Stage.FixY);
            Width = texture.Width * x;
            Height = texture.Height * x;
        }
    }

}
