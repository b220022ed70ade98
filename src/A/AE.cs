/*
 * Builds a two-button sliding menu (a play button and a back button) from sprites in the stage's
 * world and moves it vertically. The constructor hooks the menu to the stage's event and places
 * each sprite at screen-scaled coordinates. Each call to A(float) advances the slide object one
 * way or the other depending on the visible flag, then UpdateLayout repositions every menu item's
 * y while keeping its x.
 */
namespace A
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public sealed class AE
	{
		protected FF menu;
		protected WD playButton;
		protected WD secondButton;
		protected WD backButton;
		protected JH timer;
		protected US slide;
		/// <summary>
		/// Read by A(float) to pick which slide call to make.
		/// </summary>
		protected bool visible;

		// Methods
		public AE(Stage stage, FastTexture playTexture, FastTexture unusedTexture, FastTexture backTexture, FastFont unusedFont, FastTexture unusedBackground, int layer)
		{
			this.timer = new JH();
			this.slide = new US(EW.cgr(0x28a5));
			this.visible = EW.A(0x28a9) != 0;
			this.menu = new FF(stage.Game.Stylus, stage.Game.SoundPlayer);
			this.menu.add_A(new EventHandler(this.OnMenuEvent));
			FF ff = this.menu;
			// Routes the stage's event into the menu, while the menu's own event comes back
			// through OnMenuEvent.
			stage.add_E(new EventHandler(ff.A));
			AC world = stage.Game.World;
			TB playSprite = world.get_A().A();
			playSprite.set_B(playTexture);
			playSprite.D();
			playSprite.set_C(layer);
			// Multiplying by Stage.FixX and Stage.FixY scales the layout constants to the current
			// screen.
			playSprite.set_B(new Vector2(EW.cgr(0x28ad) * Stage.FixX, EW.cgr(0x28b1) * Stage.FixY));
			this.playButton = XD.A(playSprite);
			this.menu.A(this.playButton);
			TB backSprite = world.get_A().A();
			backSprite.set_B(backTexture);
			backSprite.D();
			backSprite.set_C(layer);
			backSprite.set_B(new Vector2(EW.cgr(0x28b5) * Stage.FixX, EW.cgr(0x28b9) * Stage.FixY));
			this.backButton = XD.A(backSprite);
			this.menu.A(this.backButton);
		}

		public FF get_Menu()
		{
			return this.menu;
		}

		public void set_A(FF ff)
		{
			this.menu = ff;
		}

		public WD get_PlayButton()
		{
			return this.playButton;
		}

		public WD get_B()
		{
			return this.secondButton;
		}

		public WD get_C()
		{
			return this.backButton;
		}

		public void set_C(WD wd)
		{
			this.backButton = wd;
		}

		public bool get_A()
		{
			return this.visible;
		}

		public void set_A(bool z)
		{
			this.visible = z;
			// Forwards the flag so the menu's state stays in step with visible.
			this.menu.set_B(z);
		}

		protected void OnMenuEvent(object obj, EventArgs e)
		{
			this.menu.A();
		}

		protected void UpdateLayout()
		{
			float hiddenY = EW.cgr(0x2891) * Stage.FixY;
			float shownY = EW.cgr(0x2895) * Stage.FixY;
			float progress = EW.cgr(0x2899) - Mathf.Pow(this.slide.get_B(), EW.cgr(0x289d));
			// Mathf.Lerp clamps progress to the range 0 to 1, so currentY never leaves the span
			// between hiddenY and shownY.
			float currentY = Mathf.Lerp(hiddenY, shownY, progress);
			List<WD>.Enumerator enumerator = this.menu.get_A().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					WD current = enumerator.Current;
					float y = currentY;
					// Only the play button gets an extra scaled offset from the shared y.
					if (current == this.playButton)
					{
						y -= EW.cgr(0x28a1) * Stage.FixY;
					}
					current.cih(new Vector2(current.get_A().get_B().x, y));
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		public void B()
		{
		}

		public void A(float f)
		{
			if (this.get_A())
			{
				this.slide.C(f, TS.SS.VL.NL.A);
			}
			else
			{
				this.slide.cne(f, TS.SS.VL.NL.B);
			}
			// The slide is advanced before UpdateLayout, so the positions it sets use this call's
			// value of f.
			this.timer.B();
			this.UpdateLayout();
		}
	}
}
