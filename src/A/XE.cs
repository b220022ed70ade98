/*
 * Abstract panel of AF that owns an SH selector built from the same icon textures, two icon
 * widgets, and a description text chosen by side and map number. Subclasses create the two icons
 * through C or CreateIcon. Each of these takes a texture from iconTextures by QU value and
 * registers the new widget with the base panel. Refresh pushes the description into the base and
 * calls cle() on the selector. Each A(float) update runs the base update, then updates the
 * selector with the panel's get_D() position, then repositions both icons.
 */
using UnityEngine;

namespace A
{
	public abstract class XE : AF
	{
		protected Game game;
		protected SH selector;
		protected WD primaryIcon;
		protected WD secondaryIcon;
		protected FastTexture[] iconTextures;
		
		public XE(Stage stage, FastTexture panelTexture, FastTexture titleTexture, FastTexture[] textures, FastFont titleFont, FastTexture titleFontTexture, FastFont selectorFont, FastTexture selectorFontTexture, FastTexture closeTexture, SH.RH selectorMode, int depth) : base(stage, panelTexture, EW.cgr(13397) * Stage.FixNoStretch, EW.cgr(13401) * Stage.FixNoStretch, titleTexture, titleFont, titleFontTexture, DW.A(11305), closeTexture, depth)
		{
			this.game = stage.Game;
			this.iconTextures = textures;
			// The selector is drawn at a configured depth step above this panel's depth.
			this.selector = new SH(this.game.World, this.game, textures, selectorFont, selectorFontTexture, selectorMode, depth + EW.A(13405));
			base.set_G(new Vector2((float)Stage.ScreenWidth * EW.cgr(13409), EW.cgr(13413) * Stage.FixY));
		}
		
		/// <summary>
		/// The fields under the names the subclasses use.
		/// </summary>
		protected ref Game abr => ref this.game;

		protected ref WD abt => ref this.primaryIcon;

		protected ref WD abu => ref this.secondaryIcon;

		protected ref FastTexture[] abv => ref this.iconTextures;

		/// <summary>
		/// This hides the base get_C() and returns the selector; code in this class that needs the
		/// base member calls base.get_C() explicitly, as CreateIcon does.
		/// </summary>
		public new SH get_C()
		{
			return this.selector;
		}

		/// <summary>
		/// C forwards to CreateIcon, so both names create and register the widget the same way.
		/// </summary>
		protected void C(ref WD widget, QU kind)
		{
			this.CreateIcon(ref widget, kind);
		}

		public SH Selector
		{
			get
			{
				return this.selector;
			}
			set
			{
				this.selector = value;
			}
		}
		
		public WD PrimaryIcon
		{
			get
			{
				return this.primaryIcon;
			}
		}
		
		public WD SecondaryIcon
		{
			get
			{
				return this.secondaryIcon;
			}
		}
		
		/// <summary>
		/// kind is cast to int and used as an array index, so it must lie within iconTextures; the
		/// new image is ordered above acd.Order by a configured step, and the resulting widget is
		/// written back through the ref parameter.
		/// </summary>
		protected void CreateIcon(ref WD widget, QU kind)
		{
			TB image = this.game.World.get_A().A();
			image.set_B(this.iconTextures[(int)kind]);
			image.D();
			image.set_C(this.acd.Order + EW.A(13365));
			widget = XD.A(image);
			base.get_C().A(widget);
		}
		
		/// <summary>
		/// Each side has its own table of 20 entries for map numbers 0 to 19; any other map number,
		/// on either side, falls out of the switch and returns an empty string.
		/// </summary>
		public string GetMapDescription()
		{
			XS texts = this.game.SharedState.Texts;
			// The first table is used only when Side equals a configured value; every other side
			// uses the second.
			if ((int)this.game.SharedState.Side == EW.A(13369))
			{
				switch (this.game.SharedState.MapNumber)
				{
				case 0:
					return texts.A(DW.A(10191));
				case 1:
					return texts.A(DW.A(10212));
				case 2:
					return texts.A(DW.A(10239));
				case 3:
					return texts.A(DW.A(10270));
				case 4:
					return texts.A(DW.A(10295));
				case 5:
					return texts.A(DW.A(10318));
				case 6:
					return texts.A(DW.A(10345));
				case 7:
					return texts.A(DW.A(10380));
				case 8:
					return texts.A(DW.A(10409));
				case 9:
					return texts.A(DW.A(10444));
				case 10:
					return texts.A(DW.A(10471));
				case 11:
					return texts.A(DW.A(10494));
				case 12:
					return texts.A(DW.A(10525));
				case 13:
					return texts.A(DW.A(10560));
				case 14:
					return texts.A(DW.A(10585));
				case 15:
					return texts.A(DW.A(10612));
				case 16:
					return texts.A(DW.A(10637));
				case 17:
					return texts.A(DW.A(10666));
				case 18:
					return texts.A(DW.A(10687));
				case 19:
					return texts.A(DW.A(10710));
				}
			}
			else
			{
				switch (this.game.SharedState.MapNumber)
				{
				case 0:
					return texts.A(DW.A(10741));
				case 1:
					return texts.A(DW.A(10772));
				case 2:
					return texts.A(DW.A(10791));
				case 3:
					return texts.A(DW.A(10816));
				case 4:
					return texts.A(DW.A(10841));
				case 5:
					return texts.A(DW.A(10868));
				case 6:
					return texts.A(DW.A(10887));
				case 7:
					return texts.A(DW.A(10906));
				case 8:
					return texts.A(DW.A(10933));
				case 9:
					return texts.A(DW.A(10962));
				case 10:
					return texts.A(DW.A(10991));
				case 11:
					return texts.A(DW.A(11020));
				case 12:
					return texts.A(DW.A(11049));
				case 13:
					return texts.A(DW.A(11086));
				case 14:
					return texts.A(DW.A(11117));
				case 15:
					return texts.A(DW.A(11146));
				case 16:
					return texts.A(DW.A(11181));
				case 17:
					return texts.A(DW.A(11204));
				case 18:
					return texts.A(DW.A(11233));
				case 19:
					return texts.A(DW.A(11266));
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// The description is looked up again on each call, so it follows the current Side and
		/// MapNumber.
		/// </summary>
		public void Refresh()
		{
			base.set_C(this.GetMapDescription());
			this.selector.cle();
		}
		
		public override void A(float a)
		{
			// Both icons are dereferenced here without a null check, so a subclass must create
			// them before the first update.
			base.A(a);
			this.selector.A(a, base.get_D());
			// Each icon's y is acd.get_C() scaled by one value minus the icon's own
			// get_A().get_C() scaled by another, so icons of different sizes get different
			// offsets; x is a fixed offset from get_D().
			this.secondaryIcon.cih(base.get_D() + new Vector2(EW.cgr(13373) * Stage.FixNoStretch, this.acd.get_C() * EW.cgr(13377) - this.secondaryIcon.get_A().get_C() * EW.cgr(13381)));
			this.secondaryIcon.C();
			this.primaryIcon.cih(base.get_D() + new Vector2(EW.cgr(13385) * Stage.FixNoStretch, this.acd.get_C() * EW.cgr(13389) - this.primaryIcon.get_A().get_C() * EW.cgr(13393)));
			this.primaryIcon.C();
		}
	}
}
