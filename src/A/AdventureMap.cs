using UnityEngine;

namespace A
{
	/// <summary>
	/// 万能的冒险地图.
	/// </summary>
	public sealed class AdventureMap
	{
		/// <summary>
		/// The outline.
		/// </summary>
		protected TB outline;

		/// <summary>
		/// The background.
		/// </summary>
		protected TB background;

		/// <summary>
		/// The count.
		/// </summary>
		protected TextLabel countLabel;

		/// <summary>
		/// The adjust.
		/// </summary>
		protected JH adjust;

		/// <summary>
		/// 渲染分组.
		/// </summary>
		protected FF renderer;

		/// <summary>
		/// 外框贴图.
		/// </summary>
		protected FastTexture outlineTexture;

		/// <summary>
		/// 背景贴图.
		/// </summary>
		protected FastTexture backgroundTexture;

		/// <summary>
		/// 描边的颜色.
		/// </summary>
		protected Color outlineColor;

		/// <summary>
		/// 金色外框贴图.
		/// </summary>
		protected FastTexture goldOutlineTexture;

		/// <summary>
		/// 金色背景贴图.
		/// </summary>
		protected FastTexture goldBackgroundTexture;

		/// <summary>
		/// 金色描边的颜色.
		/// </summary>
		protected Color goldColor;

		/// <summary>
		/// 是否居中.
		/// </summary>
		private bool isCenter = false;
		/// <summary>
		/// 激活状态.
		/// </summary>
		protected bool isActive = false;
		/// <summary>
		/// 中心坐标.
		/// </summary>
		protected Vector2 position;
		/// <summary>
		/// The count.
		/// </summary>
		protected int count = 0;

		/// <summary>
		/// 冒险区域.
		/// </summary>
		private AdventureArea adventureArea;

		/// <summary>
		/// Initializes a new instance of the <see cref="A.AdventureMap"/> class.
		/// </summary>
		/// <param name="window">Window.</param>
		/// <param name="renderer">Renderer.</param>
		/// <param name="outlineTexture">Outline texture.</param>
		/// <param name="backgroundTexture">Background texture.</param>
		/// <param name="countFont">Count font.</param>
		/// <param name="countTexture">Count texture.</param>
		/// <param name="outlineColor">Outline color.</param>
		/// <param name="symbolScale">Symbol scale.</param>
		/// <param name="zIndex">Z index.</param>
		public AdventureMap(AC window, FF renderer, FastTexture outlineTexture, FastTexture backgroundTexture, FastFont countFont, FastTexture countTexture, Color outlineColor, float symbolScale, int zIndex) {
			this.renderer = renderer;
			this.outlineTexture = outlineTexture;
			this.backgroundTexture = backgroundTexture;
			this.outlineColor = outlineColor;

			// Until SetGoldTextures is called, the gold look reuses the normal textures and
			// colour, so deactivating changes only the background's F value.
			this.goldOutlineTexture = outlineTexture;
			this.goldBackgroundTexture = backgroundTexture;
			this.goldColor = outlineColor;

			this.outline = window.get_A().A();
			this.outline.set_B(outlineTexture);
			this.outline.D();
			this.outline.set_C(zIndex);
			// CreateA copies the outline's current position into the area's points, so the outline
			// is set up first.
			this.adventureArea = AdventureAreaLayouts.CreateA(this.outline);

			this.background = window.get_A().A();
			this.background.set_B(backgroundTexture);
			this.background.D();
			// The outline, background and count use layers z, z + 1 and z + 2.
			this.background.set_C(zIndex + 1);
			this.background.set_D(0.3f * symbolScale);

			this.countLabel = window.get_A().A();
			this.countLabel.set_B(countFont);
			this.countLabel.set_B(countTexture);
			this.countLabel.set_C(zIndex + 2);
			this.countLabel.set_D(0.3f * symbolScale);
			((L)this.countLabel).set_B(outlineColor);
	
			this.adjust = new JH();
			position = new Vector2((float)(Stage.ScreenWidth / 2), (float)(Stage.ScreenHeight / 2));
			this.UpdateOptions();
			// count starts at 0, so setting 1 passes the change check and lays the label out;
			// setting 0 here would skip the layout.
			this.Count = 1;
			
			renderer.A(this.adventureArea.Button);
		}

		/// <summary>
		/// The default position.
		/// </summary>
		protected static Vector2 defaultPosition = new Vector2(0f, -300f);

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="A.AdventureMap"/> is center.
		/// </summary>
		/// <value><c>true</c> if is center; otherwise, <c>false</c>.</value>
		public bool IsCenter {
			get {
				return this.isCenter;
			}
			set {
				if (this.isCenter != value) {
					this.isCenter = value;
					this.Position = this.position;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="A.AdventureMap"/> is active.
		/// </summary>
		/// <value><c>true</c> if is active; otherwise, <c>false</c>.</value>
		public bool IsActive {
			get {
				return this.isActive;
			}
			set {
				// isActive starts false, so setting false on a new map changes nothing. The gold
				// look appears only on a true-to-false change.
				if (this.isActive != value) {
					this.isActive = value;
					if (this.isActive) {
						adventureArea.IsClickable = true;
						this.outline.set_B(this.outlineTexture);
						this.outline.D();
						this.background.set_B(this.backgroundTexture);
						this.background.set_F(0f);
						((L)this.countLabel).set_B(this.outlineColor);
						this.countLabel.set_F(0f);
					} else {
						adventureArea.IsClickable = false;
						this.outline.set_B(this.goldOutlineTexture);
						this.outline.D();
						this.background.set_B(this.goldBackgroundTexture);
						this.background.set_F(1f);
						((L)this.countLabel).set_B(this.goldColor);
						this.countLabel.set_F(0f);
					}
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
				// The stored position is kept either way, but the area only follows it when
				// centred; otherwise it sits at defaultPosition (0, -300).
				Vector2 target = (!isCenter ? defaultPosition : position);
				adventureArea.SetPosition(target);
				// The animation is updated after the points move so the sprite picks up the new
				// position. adjust.B() then clears the same cache that ClearCache clears.
				adventureArea.UpdateAnimation();
				adjust.B();
			}
		}

		/// <summary>
		/// Gets or sets the count.
		/// </summary>
		/// <value>The count.</value>
		public int Count {
			get {
				return count;
			}
			set {
				if (this.count != value) {
					count = value;
					// Worked layout with a gap of 20: a background 30 wide and a count 24 wide
					// give 74. The background moves by (30 - 74) / 2 = -22 and the count by (74 -
					// 24) / 2 = 25 from the outline.
					this.UpdatePositions();
					this.countLabel.set_B(count.ToString());
					this.countLabel.G();

					float backgroundWidth = ((L)this.background).Width * this.background.get_D();
					float offset = 20f * Stage.FixNoStretch;
					float countWidth = ((L)this.countLabel).Width * this.countLabel.get_D();
					float totalWidth = (backgroundWidth + offset + countWidth);
					((L)this.background).set_B(((L)this.outline).get_B() + new Vector2((backgroundWidth - totalWidth) / 2f, 140f * Stage.FixNoStretch));
					((L)this.countLabel).set_B(((L)this.outline).get_B() + new Vector2((totalWidth - countWidth) / 2f, 160f * Stage.FixNoStretch));
					this.UpdateOptions();
				}
			}
		}

		/// <summary>
		/// Gets or sets the adventure area.
		/// </summary>
		/// <value>The adventure area.</value>
		public AdventureArea Area {
			get {
				return this.adventureArea;
			}
			set {
				this.adventureArea = value;
			}
		}

		/// <summary>
		/// Sets the gold textures.
		/// </summary>
		/// <param name="outlineTexture">Outline texture.</param>
		/// <param name="backgroundTexture">Background texture.</param>
		/// <param name="goldColor">Gold color.</param>
		public void SetGoldTextures(FastTexture outlineTexture, FastTexture backgroundTexture, Color goldColor) {
			// These are stored only; the new look shows at the next change of IsActive to false.
			this.goldOutlineTexture = outlineTexture;
			this.goldBackgroundTexture = backgroundTexture;
			this.goldColor = goldColor;
		}

		/// <summary>
		/// 更新小键选项.
		/// </summary>
		protected void UpdateOptions() {
			this.adjust.A((L)this.background, (L)this.outline);
			this.adjust.A((L)this.countLabel, (L)this.outline);
		}

		/// <summary>
		/// 更新位置.
		/// </summary>
		protected void UpdatePositions() {
			this.adjust.A((L)this.background);
			this.adjust.A((L)this.countLabel);
		}

		/// <summary>
		/// 清除极值缓存.
		/// </summary>
		public void ClearCache() {
			this.adjust.B();
		}
	}
}
