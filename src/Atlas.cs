/*
 * Unity component that owns a default and an optional localized atlas and builds one QJ from them
 * on the first request. Whichever pair the first call loads stays in use: a later A(string) calls
 * LoadDefault, but that does nothing once m_atlasData exists.
 */
using A;
using UnityEngine;

public class Atlas : MonoBehaviour
{
    public Texture2D m_texAtlas;
    public TextAsset m_texData;
    public Texture2D m_texAtlasRU;
    public TextAsset m_texDataRU;
    public bool m_bDualTexture = EW.A(0xad39) != 0;
    protected QJ m_atlasData;

    protected void LoadDefault()
    {
        if (this.m_atlasData == null)
        {
            this.m_atlasData = new QJ(this.m_texAtlas, this.m_texData);
        }
    }

    protected void LoadLocalized()
    {
        if (this.m_atlasData == null)
        {
            this.m_atlasData = new QJ(this.m_texAtlasRU, this.m_texDataRU);
        }
    }

    public void A(FastTexture texture)
    {
        // Chooses the localized pair only when its texture is assigned and TS.XJ.A() matches a
        // constant.
        if ((this.m_texAtlasRU != null) && ((int) global::A.TS.XJ.A() == EW.A(0xad35)))
        {
            this.LoadLocalized();
        }
        else
        {
            this.LoadDefault();
        }
        this.m_atlasData.A(texture, this.m_bDualTexture);
    }

    public FastTexture A(string name)
    {
        this.LoadDefault();
        return this.m_atlasData.A(name);
    }
}
