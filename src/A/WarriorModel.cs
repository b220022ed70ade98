/*
 * Turns a warrior's appearance flags into a shader, a colour and a main texture on the first
 * SkinnedMeshRenderer found under A. Each appearance property calls RefreshAppearance only when
 * its value really changes. RefreshAppearance checks the cases in a fixed order: shadow, then
 * fade, then inactive, then the normal state with its highlight. ApplyShader and the final texture
 * check skip the work when nothing differs, comparing against shaderMode and currentTexture.
 * SetMaterial and SetTexture both end in a refresh.
 */
using UnityEngine;

namespace A
{
    public class WarriorModel : Z
    {
        public enum HighlightMode { Unlearned, PreviousHp, CurrentHp, Normal }
        protected enum ShaderMode { Transparent, OutlineTransparent, Blend, Opaque }

        // Properties
        public EWarrior Warrior { get { return warrior; } set { warrior = value; } }
        public OJ Data { get { return jm; } set { jm = value; } }
        public KC.JC Config { get { return config; } set { config = value; } }

        /// <summary>
        /// The controller, as the battle files read it.
        /// </summary>
        public new OJ get_B() { return jm; }

        // Shared model
        public void SetMaterial(Material material)
        {
            // After the assignment, chb finds the material again and re-applies shader, colour and
            // texture to it.
            SkinnedMeshRenderer renderer = A.GetComponentInChildren<SkinnedMeshRenderer>();
            renderer.material = material;
            chb();
        }

        // Unshared model
        public void SetTexture(Texture2D texture)
        {
            // The base texture is used when shadowed or inactive, and in the normal state only
            // when neither the secondary nor the tertiary flag is set.
            baseTexture = texture;
            RefreshAppearance();
        }

        public Texture2D SecondaryTexture { get { return secondaryTexture; } set { secondaryTexture = value; } }
        public Texture2D TertiaryTexture { get { return tertiaryTexture; } set { tertiaryTexture = value; } }

        /// <summary>
        /// A new shared material replaces the one found before, so it is found again and the
        /// appearance is put back on it.
        /// </summary>
        protected void chb()
        {
            FindMaterial();
            RefreshAppearance();
        }

        public Texture GetTexture()
        {
            // Reads the renderer's live mainTexture rather than currentTexture.
            SkinnedMeshRenderer renderer = A.GetComponentInChildren<SkinnedMeshRenderer>();
            Texture texture = renderer.material.mainTexture;
            return texture;
        }

        /// <summary>
        /// Setting Amount or Marked does not refresh the appearance, unlike the properties below.
        /// </summary>
        public float Amount { get { return amount; } set { amount = value; } }
        public bool Marked { get { return marked; } set { marked = value; } }
        public bool Active
        {
            get
            {
                return active;
            }

            set
            {
                // The inequality guard skips the refresh when the same value is set again. Every
                // appearance property below follows this pattern.
                if (active != value)
                {
                    active = value;
                    RefreshAppearance();
                }
            }
        }
        
        public HighlightMode Highlight
        {
            get
            {
                return highlight;
            }

            set
            {
                if (highlight != value)
                {
                    highlight = value;
                    RefreshAppearance();
                }
            }
        }
        public bool UseSecondaryTexture
        {
            get
            {
                return useSecondaryTexture;
            }

            set
            {
                if (useSecondaryTexture != value)
                {
                    useSecondaryTexture = value;
                    RefreshAppearance();
                }
            }
        }
        public bool UseTertiaryTexture
        {
            get
            {
                return useTertiaryTexture;
            }

            set
            {
                if (useTertiaryTexture != value)
                {
                    useTertiaryTexture = value;
                    RefreshAppearance();
                }
            }
        }
        public float Fade
        {
            get
            {
                return fade;
            }

            set
            {
                // The comparison is exact, so even a tiny change in Fade triggers a full refresh.
                if (fade != value)
                {
                    fade = value;
                    RefreshAppearance();
                }
            }
        }
        public float TintBlend
        {
            get
            {
                return tintBlend;
            }

            set
            {
                if (tintBlend != value)
                {
                    tintBlend = value;
                    RefreshAppearance();
                }
            }
        }
        public float TintAmount
        {
            get
            {
                return tintAmount;
            }

            set
            {
                if (tintAmount != value)
                {
                    tintAmount = value;
                    RefreshAppearance();
                }
            }
        }
        public bool IsShadow
        {
            get
            {
                return isShadow;
            }

            set
            {
                if (isShadow != value)
                {
                    isShadow = value;
                    RefreshAppearance();
                }
            }
        }
        public bool UseHighlightColour
        {
            get
            {
                return useHighlightColour;
            }

            set
            {
                if (useHighlightColour != value)
                {
                    useHighlightColour = value;
                    RefreshAppearance();
                }
            }
        }
        public bool Outline
        {
            get
            {
                return outline;
            }

            set
            {
                if (outline != value)
                {
                    outline = value;
                    RefreshAppearance();
                }
            }
        }

        // Fields
        protected EWarrior warrior;
        protected OJ jm;
        protected KC.JC config;
        /// <summary>
        /// The fade branch reuses this texture, and the swap at the end of RefreshAppearance is
        /// skipped when it matches.
        /// </summary>
        protected Texture2D currentTexture;
        protected Texture2D baseTexture;
        protected Texture2D secondaryTexture;
        protected Texture2D tertiaryTexture;
        protected float amount;
        protected bool marked;
        protected bool active;
        /// <summary>
        /// Not set by the constructor, so it starts as Unlearned, the first member. An inactive new
        /// model therefore shows green.
        /// </summary>
        private WarriorModel.HighlightMode highlight;
        /// <summary>
        /// Starts as Transparent, the first member, so a first ApplyShader(Transparent) returns
        /// without touching the material.
        /// </summary>
        protected WarriorModel.ShaderMode shaderMode;
        protected bool useSecondaryTexture;
        protected bool useTertiaryTexture;
        protected float fade;
        protected float tintBlend;
        protected float tintAmount;
        protected bool isShadow;
        protected bool useHighlightColour;
        protected bool outline;

        /// <summary>
        /// All other flags start as false or 0, so the first refresh takes the normal branch with
        /// the Unlearned colour.
        /// </summary>
        public WarriorModel()
        {
            this.warrior = EWarrior.Unknown;
            config = new KC.JC();
            active = true;
        }

        protected void RefreshAppearance()
        {
            WarriorModel.ShaderMode mode = shaderMode;
            Texture2D texture = baseTexture;
            Color colour = Color.white;

            // The tint only applies when TintAmount is above 0, and TintBlend alone sets where it
            // falls. For example, TintBlend 0.25 gives a colour a quarter of the way from bpk to
            // bpl.
            if (TintAmount > 0f)
            {
                colour = Color.Lerp(TS.SS.VP.TO.bpk, TS.SS.VP.TO.bpl, TintBlend);
            }

            if (UseHighlightColour == true)
            {
                colour = TS.SS.VP.TO.bpj;
            }

            // Shadow takes precedence over every other state. Its colour is black with alpha (1 -
            // Fade) × 0.7: Fade 0 gives 0.7 and Fade 0.5 gives 0.35. The texture stays
            // baseTexture.
            if (IsShadow == true)
            {
                mode = WarriorModel.ShaderMode.Transparent;
                colour = new Color(0f, 0f, 0f, (1f - Fade) * 0.7f);
            }
            else if (Fade > 0f)
            {
                // The current shader is kept, except that OutlineTransparent becomes Opaque. The
                // colour moves toward bpm by Fade (Fade 1 gives bpm), the texture stays as it is,
                // and HP highlights then replace the colour.
                mode = (shaderMode != WarriorModel.ShaderMode.OutlineTransparent ? shaderMode : WarriorModel.ShaderMode.Opaque);

                if (IsShadow == false)
                {
                    colour = Color.Lerp(colour, TS.SS.VP.TO.bpm, Fade);
                    texture = currentTexture;

                    switch (highlight)
                    {
                        case WarriorModel.HighlightMode.PreviousHp: // Previous HP colour.
                            mode = WarriorModel.ShaderMode.Opaque;
                            colour = MG.get_A();
                            break;

                        case WarriorModel.HighlightMode.CurrentHp: // Current HP colour.
                            mode = WarriorModel.ShaderMode.Opaque;
                            colour = MG.get_B();
                            break;
                    }
                }
            }
            else if (Active == false)
            {
                // An inactive model draws transparent with its base texture. CurrentHp and Normal
                // both fall to the white default.
                mode = WarriorModel.ShaderMode.Transparent;
                texture = baseTexture;

                switch (highlight)
                {
                    case WarriorModel.HighlightMode.Unlearned: // Green.
                        colour = new Color(0f, 1f, 0f, 1f);
                        break;

                    case WarriorModel.HighlightMode.PreviousHp: // Yellow.
                        colour = new Color(1f, 1f, 0f, 1f);
                        break;

                    default: // White.
                        colour = new Color(1f, 1f, 1f, 1f);
                        break;
                }
            }
            else
            {
                // The secondary texture wins over the tertiary one when both flags are set.
                if (UseSecondaryTexture == true)
                {
                    texture = this.secondaryTexture;
                }
                else if (UseTertiaryTexture == true)
                {
                    texture = this.tertiaryTexture;
                }
                else
                {
                    texture = baseTexture;
                }

                switch (highlight)
                {
                    case WarriorModel.HighlightMode.Unlearned: // Unlearned.
                        mode = WarriorModel.ShaderMode.Opaque;
                        colour = TS.SS.VP.ZO.YO.A;
                        break;

                    case WarriorModel.HighlightMode.PreviousHp: // Previous HP colour.
                        mode = WarriorModel.ShaderMode.Opaque;
                        colour = MG.get_A();
                        break;

                    case WarriorModel.HighlightMode.CurrentHp: // Current HP colour.
                        mode = WarriorModel.ShaderMode.Opaque;
                        colour = MG.get_B();
                        break;

                    // Normal keeps the tint or highlight colour worked out above; the other
                    // highlights force Opaque and replace the colour.
                    default:
                        mode = WarriorModel.ShaderMode.Blend;
                        break;
                }
            }

            // The shader is switched before the colour is set. The texture is written, and
            // currentTexture updated, only when it differs.
            ApplyShader(mode);
            base.Color = colour;

            if ((Texture)texture != currentTexture)
            {
                SkinnedMeshRenderer renderer = A.GetComponentInChildren<SkinnedMeshRenderer>();
                renderer.material.mainTexture = texture;
                currentTexture = texture;
            }
        }

        protected void ApplyShader(WarriorModel.ShaderMode mode)
        {
            // Returning early means Shader.Find runs only when the mode actually changes.
            if (shaderMode == mode)
            {
                return;
            }

            SkinnedMeshRenderer renderer = A.GetComponentInChildren<SkinnedMeshRenderer>();

            switch (mode)
            {
                case WarriorModel.ShaderMode.Opaque:
                    renderer.material.shader = Shader.Find("Unlit/PSXVC");
                    break;
                
                case WarriorModel.ShaderMode.Transparent:
                    renderer.material.shader = Shader.Find("Unlit/PSXVC_T");
                    break;
                
                case WarriorModel.ShaderMode.Blend:
                    renderer.material.shader = Shader.Find("Unlit/PSXVC_BLEND");
                    break;
                
                case WarriorModel.ShaderMode.OutlineTransparent:
                    renderer.material.shader = Shader.Find("Unlit/PSXVC_OL_T");
                    break;
            }

            // Recorded so the next call can compare against it.
            shaderMode = mode;
        }
    }
}
