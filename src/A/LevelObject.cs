/*
 * Holds a level item's type, controller, state and flags, and recolors itself from Highlight,
 * Flash and Tint. Each of those setters calls UpdateAppearance only on a real change.
 * UpdateAppearance picks a shader mode and a color, applies the mode through SetShaderMode and the
 * color through the base Color property.
 */
namespace A {
    public class LevelObject : Z {
        protected ELevelObj objectType;
        protected LJ ev;
        protected GC.DC state;
        protected bool marked;
        protected float amount;
        protected bool visible;
        private LevelObject.HighlightMode highlight;
        protected LevelObject.ShaderMode shaderMode;
        protected float flash;
        protected float tint;
        /// <summary>
        /// State starts as a fresh GC.DC; type, amount and visibility come from EW values. No
        /// appearance update runs here.
        /// </summary>
        public LevelObject() {
            objectType = (ELevelObj)EW.A(2120);
            state = new GC.DC();
            amount = EW.cgr(2124);
            visible = EW.A(2128) != 0;
        }
        public ELevelObj ObjectType {
            get { return objectType; }
            set { objectType = value; }
        }
        public LJ Controller {
            get { return ev; }
            set { ev = value; }
        }
        /// <summary>
        /// The controller, as the battle files read it.
        /// </summary>
        public new LJ get_B() {
            // Hides a base member of the same name and returns the same field as Controller.
            return ev;
        }
        public GC.DC State {
            get { return state; }
            set { state = value; }
        }
        public bool Marked {
            get { return marked; }
            set { marked = value; }
        }
        public float Amount {
            get { return amount; }
            set { amount = value; }
        }
        public bool Visible {
            get { return visible; }
            set { visible = value; }
        }
        public LevelObject.HighlightMode Highlight {
            get { return highlight; }
            set {
                if (highlight != value) {
                    highlight = value;
                    UpdateAppearance();
                }
            }
        }
        public float Flash {
            get { return flash; }
            set {
                if (flash != value) {
                    flash = value;
                    UpdateAppearance();
                }
            }
        }
        public float Tint {
            get { return tint; }
            set {
                if (tint != value) {
                    tint = value;
                    UpdateAppearance();
                }
            }
        }
        protected void UpdateAppearance() {
            LevelObject.ShaderMode mode;
            UnityEngine.Color newColor;
            // Flash takes priority: above EW.cgr(2088), the color blends from white toward
            // TS.SS.VP.RN.VM.A by Flash, so Flash 0.5 gives the halfway color and highlight and
            // tint are ignored.
            if (Flash > EW.cgr(2088)) {
                mode = (LevelObject.ShaderMode)EW.A(2092);
                newColor = UnityEngine.Color.Lerp(UnityEngine.Color.white, TS.SS.VP.RN.VM.A, Flash);
            } else {
                // Highlight is shifted by EW.A(2096) before matching, and the three cases follow
                // that shift. Any other value falls to the default, where Tint blends from white
                // toward TS.SS.VP.RN.VM.B.
                switch ((int)highlight - EW.A(2096)) {
                case 0:
                    mode = (LevelObject.ShaderMode)EW.A(2100);
                    newColor = TS.SS.VP.ZO.YO.A;
                    break;
                case 1:
                    mode = (LevelObject.ShaderMode)EW.A(2104);
                    newColor = MG.get_A();
                    break;
                case 2:
                    mode = (LevelObject.ShaderMode)EW.A(2108);
                    newColor = MG.get_B();
                    break;
                default:
                    mode = (LevelObject.ShaderMode)EW.A(2112);
                    newColor = UnityEngine.Color.Lerp(UnityEngine.Color.white, TS.SS.VP.RN.VM.B, Tint);
                    break;
                }
            }
            SetShaderMode(mode);
            base.Color = newColor;
        }
        /// <summary>
        /// Returns early on an unchanged mode, so the renderer lookup and Shader.Find run only on a
        /// real change.
        /// </summary>
        protected void SetShaderMode(LevelObject.ShaderMode mode) {
            if (shaderMode == mode) {
                return;
            }
            UnityEngine.MeshRenderer meshRenderer = get_A().GetComponentInChildren<UnityEngine.MeshRenderer>();
            if (mode == LevelObject.ShaderMode.Standard) {
                meshRenderer.material.shader = UnityEngine.Shader.Find(DW.A(8550));
            } else if ((int)mode == EW.A(2116)) {
                meshRenderer.material.shader = UnityEngine.Shader.Find(DW.A(8565));
            }
            // The mode is recorded even when neither branch matched and no shader was assigned.
            shaderMode = mode;
        }
        public enum HighlightMode : int {
            None = 0,
            First = 1,
            Second = 2,
            Third = 3,
        }
        protected enum ShaderMode : int {
            Standard = 0,
            Alternate = 1,
        }
    }
}
