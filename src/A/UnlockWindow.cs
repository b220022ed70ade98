using UnityEngine;

namespace A {
    /// <summary>
    /// Unlock window.
    /// </summary>
    public sealed class UnlockWindow {
        /// <summary>
        /// The window icon.
        /// </summary>
        protected TextLabel WindowIcon;
		
        /// <summary>
        /// The window icon texture.
        /// </summary>
        protected TB windowIconTexture;
		
        /// <summary>
        /// The count.
        /// </summary>
        protected TextLabel Count;
		
        /// <summary>
        /// The is fogbox count visible.
        /// </summary>
        protected bool isFogboxCountVisible = false;
        /// <summary>
        /// The is window unlocked.
        /// </summary>
        protected bool isWindowUnlocked = false;

        /// <summary>
        /// The position.
        /// </summary>
        protected Vector2 position;

        /// <summary>
        /// Initializes a new instance of the <see cref="A.UnlockWindow"/> class.
        /// </summary>
        /// <param name="window">Window.</param>
        /// <param name="smallCageMask">Small cage mask.</param>
        /// <param name="cageOutline">Cage outline.</param>
        /// <param name="cageMask">Cage mask.</param>
        /// <param name="cageColor">Cage color.</param>
        /// <param name="cageId">Cage id.</param>
        /// <param name="zIndex">Z index.</param>
        public UnlockWindow(AC window, FastTexture smallCageMask, FastFont cageOutline, FastTexture cageMask, Color cageColor, int cageId, int zIndex) {
            // The icon and the count element are built the same way: outline font, mask, content,
            // then G(), layer and scale. Only the content differs: a resource path here, the cage
            // number below.
            WindowIcon = window.get_A().A();
            WindowIcon.set_B(cageOutline);
            WindowIcon.set_B(cageMask);
            WindowIcon.set_B("GoldSceneFX/BuyCageUI/LockSymbol2");
            WindowIcon.G();
            WindowIcon.set_C(zIndex);
            // All three elements share the 1.45 scale. Position multiplies each measured width by
            // it, so the scale must be set before Position is first assigned.
            WindowIcon.set_D(1.45f);
            ((L)WindowIcon).set_B(cageColor);

            windowIconTexture = window.get_A().A();
            windowIconTexture.set_B(smallCageMask);
            windowIconTexture.D();
            windowIconTexture.set_C(zIndex);
            windowIconTexture.set_D(1.45f);

            Count = window.get_A().A();
            Count.set_B(cageOutline);
            Count.set_B(cageMask);
            Count.set_B(cageId.ToString());
            Count.G();
            Count.set_C(zIndex);
            Count.set_D(1.45f);
            ((L)Count).set_B(cageColor);
            // This is assigned last because the Position setter measures all three elements. The
            // cast comes after the division, so an integer ScreenWidth of 1366 gives 341, not
            // 341.5.
            Position = new Vector2((float)(Stage.ScreenWidth / 4), (float)(Stage.ScreenHeight / 2));
        }

        /// <summary>
        /// Gets or sets the window icon texture.
        /// </summary>
        /// <value>The window icon texture.</value>
        public TB WindowIconTexture {
            get {
                return windowIconTexture;
            }
            set {
                windowIconTexture = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="A.UnlockWindow"/> is fogbox count visible.
        /// </summary>
        /// <value><c>true</c> if is fogbox count visible; otherwise, <c>false</c>.</value>
        public bool IsFogboxCountVisible {
            get {
                return isFogboxCountVisible;
            }
            set {
                isFogboxCountVisible = value;
                // Whatever the new value, the icon's F is set to 0 here. The flag only affects the
                // icon the next time IsWindowUnlocked is set to true.
                WindowIcon.set_F(0f);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="A.UnlockWindow"/> is window unlocked.
        /// </summary>
        /// <value><c>true</c> if is window unlocked; otherwise, <c>false</c>.</value>
        public bool IsWindowUnlocked {
            get {
                return isWindowUnlocked;
            }
            set {
                isWindowUnlocked = value;
                // When unlocked, the texture gets 1, the count 0, and the icon 1 only while the
                // fogbox count is visible. When locked, the icon and count get 1 and the texture
                // 0.
                if (value) {
                    WindowIcon.set_F(!isFogboxCountVisible ? 0f : 1f);
                    windowIconTexture.set_F(1f);
                    Count.set_F(0f);
                } else {
                    WindowIcon.set_F(1f);
                    windowIconTexture.set_F(0f);
                    Count.set_F(1f);
                }
            }
        }

        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        /// <value>The position.</value>
        public Vector2 Position {
            get {
                return position;
            }
            set {
                position = value;
                // The gap is 20 units scaled by Stage.FixNoStretch, so a factor of 1.5 gives 30.
                // Only the texture's vertical offset is scaled the same way; the icon and count
                // use fixed -120 and -100.
                float offset = 20f * Stage.FixNoStretch;
                float iconWidth = WindowIcon.Width * WindowIcon.get_D();
                float textureWidth = windowIconTexture.Width * windowIconTexture.get_D();
                float countWidth = Count.Width * Count.get_D();
                // Worked example with a gap of 20: icon 40, texture 60 and count 30 give a total
                // of 170. The icon shifts by (40 - 170) / 2 = -65, the texture by (40 - 30) / 2 =
                // 5 and the count by (170 - 30) / 2 = 70.
                float totalWidth = iconWidth + offset + textureWidth + offset + countWidth;
                ((L)WindowIcon).set_B(position + new Vector2((iconWidth - totalWidth) / 2f, -120f));
                ((L)windowIconTexture).set_B(position + new Vector2((iconWidth - countWidth) / 2f, -145f * Stage.FixNoStretch));
                ((L)Count).set_B(position + new Vector2((totalWidth - countWidth) / 2f, -100f));
            }
        }
    }
}
