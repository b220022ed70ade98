/*
 * Texture reference for drawing: either a whole Texture2D or a rectangle in an atlas, with its
 * size, shader enum and native texture ID. A FastTexture serialized with only Name and Atlas is
 * filled on demand. A() asks the Atlas to fill it in place while it has no texture, and the static
 * A fills every element of an array whose Texture is null. A null element in that array throws
 * NullReferenceException.
 */
using A;
using System;
using UnityEngine;

[Serializable]
public class FastTexture
{
    public string Name;
    public Atlas Atlas;
    protected bool m_bInAtlas;
    protected Texture2D m_texture;
    protected Rect m_uvRect;
    protected int m_nWidth;
    protected int m_nHeight;
    protected BT m_eShader;
    protected int m_nMainTextureUniqueID = EW.A(0xadad);

    public FastTexture(int uniqueId, bool inAtlas, Texture2D texture, Rect uvRect, int width, int height, BT shader)
    {
        this.m_nMainTextureUniqueID = uniqueId;
        this.m_bInAtlas = inAtlas;
        this.m_texture = texture;
        this.m_uvRect = uvRect;
        this.m_nWidth = width;
        this.m_nHeight = height;
        this.m_eShader = shader;
    }

    /// <summary>
    /// Whole-texture form: the UV rect comes from constants, and name, size and native ID are
    /// copied from the texture.
    /// </summary>
    public FastTexture(Texture2D texture)
    {
        this.m_nMainTextureUniqueID = EW.A(0xadb1);
        this.m_nMainTextureUniqueID = texture.GetNativeTextureID();
        this.m_bInAtlas = EW.A(0xadb5) != 0;
        this.m_texture = texture;
        this.m_uvRect = new Rect(EW.cgr(0xadb9), EW.cgr(0xadbd), EW.cgr(0xadc1), EW.cgr(0xadc5));
        this.Name = texture.name;
        this.m_nWidth = texture.width;
        this.m_nHeight = texture.height;
        this.m_eShader = (BT) EW.A(0xadc9);
    }

    public static void A(FastTexture[] textures)
    {
        for (int i = EW.A(0xada5); i < textures.Length; i += EW.A(0xada9))
        {
            FastTexture texture = textures[i];
            if (texture.Texture == null)
            {
                texture.A();
            }
        }
    }

    /// <summary>
    /// Does nothing once a texture is set or when no Atlas is assigned, so it is safe to call
    /// repeatedly. If the name is not in the atlas, the texture stays null.
    /// </summary>
    public void A()
    {
        if ((this.m_texture == null) && (this.Atlas != null))
        {
            this.Atlas.A(this);
        }
    }

    /// <summary>
    /// A under the name EndCampaignScreen uses.
    /// </summary>
    public void Load()
    {
        this.A();
    }

    public int MainTextureUniqueID
    {
        get
        {
            return this.m_nMainTextureUniqueID;
        }
        set
        {
            this.m_nMainTextureUniqueID = value;
        }
    }

    public bool InAtlas
    {
        get
        {
            return this.m_bInAtlas;
        }
        set
        {
            this.m_bInAtlas = value;
        }
    }

    public Texture2D Texture
    {
        get
        {
            return this.m_texture;
        }
        set
        {
            this.m_texture = value;
        }
    }

    public Rect UVRect
    {
        get
        {
            return this.m_uvRect;
        }
        set
        {
            this.m_uvRect = value;
        }
    }

    public int Width
    {
        get
        {
            return this.m_nWidth;
        }
        set
        {
            this.m_nWidth = value;
        }
    }

    public int Height
    {
        get
        {
            return this.m_nHeight;
        }
        set
        {
            this.m_nHeight = value;
        }
    }

    public BT Shader
    {
        get
        {
            return this.m_eShader;
        }
        set
        {
            this.m_eShader = value;
        }
    }
}
