/*
 * Shows shop hint popups and maps screen regions and shop wares to localized hint text. The
 * constructor builds an InfoPopup and a side-dependent list of HintArea rectangles, each scaled to
 * the screen by its anchor mode. A caller can resolve a touch point with FindArea, build a
 * HintText for the ware, item or level object, and pass it to Show. Show places the popup inside
 * clamped screen bounds, and Hide takes it down. Both advance the popup through Tick, and the
 * visible flag keeps a second Show from re-placing a popup that is already up.
 */
using System.Collections.Generic;
using static A.TS.SS.QS;
using UnityEngine;

namespace A
{
	public sealed partial class ShopHint
	{
		protected Shop shop;

		/// <summary>
		/// Stored from the constructor argument; nothing else shown reads it.
		/// </summary>
		protected AC owner;

		/// <summary>
		/// Sole popup instance, reused for every hint; Show, Hide and Tick all drive it.
		/// </summary>
		protected InfoPopup popup;

		/// <summary>
		/// Hit regions in screen space, already scaled when added; FindArea walks them in insertion
		/// order.
		/// </summary>
		protected List<ShopHint.HintArea> areas;

		/// <summary>
		/// Recomputed on each first Show and used only to clamp that Show's position.
		/// </summary>
		protected Rect bounds;

		/// <summary>
		/// Copied once from the game's shared state, so a later side change does not rebuild offset
		/// or areas.
		/// </summary>
		protected ESide side;

		protected Vector2 offset;

		/// <summary>
		/// Guards Show and Hide so the popup is shown or hidden only on a change of state.
		/// </summary>
		protected bool visible;

		/// <summary>
		/// The popup is built first, then offset and the six areas are chosen from the side read
		/// out of stage.Game.SharedState. Each area passes its raw rectangle, ware and anchor to
		/// HintArea, which rescales it.
		/// </summary>
		public ShopHint(AC owner, Stage stage, FastTexture background, AudioClip sound, FastFont font, FastTexture frame, int layer)
		{
			this.popup = new InfoPopup(stage, background, sound, font, frame, layer);
			this.owner = owner;
			this.side = stage.Game.SharedState.Side;
			this.areas = new List<ShopHint.HintArea>();
			// Offset pairs are picked by side; the y component is scaled by FixNoStretch while x
			// stays unscaled.
			this.offset = (int)this.side != EW.A(1360) ? new Vector2(EW.cgr(1372), EW.cgr(1376) * Stage.FixNoStretch) : new Vector2(EW.cgr(1364), EW.cgr(1368) * Stage.FixNoStretch);
			// Both branches add exactly six areas, so the count is the same whichever side is
			// active.
			if ((int)this.side == EW.A(1380))
			{
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1384), EW.cgr(1388), EW.cgr(1392), EW.cgr(1396))), (DU)EW.A(1400), (EU)EW.A(1404)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1408), EW.cgr(1412), EW.cgr(1416), EW.cgr(1420))), (DU)EW.A(1424), (EU)EW.A(1428)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1432), EW.cgr(1436), EW.cgr(1440), EW.cgr(1444))), (DU)EW.A(1448), (EU)EW.A(1452)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1456), EW.cgr(1460), EW.cgr(1464), EW.cgr(1468))), (DU)EW.A(1472), (EU)EW.A(1476)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1480), EW.cgr(1484), EW.cgr(1488), EW.cgr(1492))), (DU)EW.A(1496), (EU)EW.A(1500)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1504), EW.cgr(1508), EW.cgr(1512), EW.cgr(1516))), (DU)EW.A(1520), (EU)EW.A(1524)));
			}
			else
			{
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1528), EW.cgr(1532), EW.cgr(1536), EW.cgr(1540))), (DU)EW.A(1544), (EU)EW.A(1548)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1552), EW.cgr(1556), EW.cgr(1560), EW.cgr(1564))), (DU)EW.A(1568), (EU)EW.A(1572)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1576), EW.cgr(1580), EW.cgr(1584), EW.cgr(1588))), (DU)EW.A(1592), (EU)EW.A(1596)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1600), EW.cgr(1604), EW.cgr(1608), EW.cgr(1612))), (DU)EW.A(1616), (EU)EW.A(1620)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1624), EW.cgr(1628), EW.cgr(1632), EW.cgr(1636))), (DU)EW.A(1640), (EU)EW.A(1644)));
				this.areas.Add(new ShopHint.HintArea(new Rect(Rect.MinMaxRect(EW.cgr(1648), EW.cgr(1652), EW.cgr(1656), EW.cgr(1660))), (DU)EW.A(1664), (EU)EW.A(1668)));
			}
		}

		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				this.visible = value;
			}
		}

		/// <summary>
		/// Returns the first area whose rectangle contains the point, so on overlap the
		/// earlier-added area wins; returns null when none match or the list is null.
		/// </summary>
		public ShopHint.HintArea FindArea(Vector2 point)
		{
			if (this.areas != null)
			{
				foreach (ShopHint.HintArea area in this.areas)
				{
					if (area.Area.Contains(point))
					{
						return area;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Tests the point against a rectangle rebuilt from the button's position and size rather
		/// than any stored bounds.
		/// </summary>
		public bool IsInside(TB button, Vector2 point)
		{
			L element = button;
			Vector2 position = element.get_B();
			// The corner is the position minus Width and height, each divided by a constant, so
			// get_B is not taken as the top-left corner; height comes from get_C.
			Rect rect = new Rect(position.x - element.Width / EW.cgr(1316), element.get_B().y - element.get_C() / EW.cgr(1320), element.Width, element.get_C());
			// The boolean is one of two constants compared with zero, picked by whether the
			// rectangle contains the point.
			return (!rect.Contains(point) ? EW.A(1328) : EW.A(1324)) != 0;
		}

		/// <summary>
		/// Text and placement are set only when the hint is not yet visible, so repeated calls
		/// while shown keep the first text and position. Every call still ticks the popup.
		/// </summary>
		public void Show(ShopHint.HintText hint, Vector2 position, bool fullHeight)
		{
			if (!this.visible)
			{
				// The flag is set before the popup is shown, so the popup is never asked to show
				// again until Hide clears it.
				this.visible = EW.A(1332) != 0;
				this.popup.Show(position, hint.Text);
				// Margin scales with the popup background width, so a wider background pulls the
				// clamp bounds further in from both sides.
				float margin = this.popup.Background.Width * EW.cgr(1336);
				// fullHeight lets the popup reach from a constant top edge down to the full screen
				// height. Otherwise the top is scaled by FixY and the bottom is raised by JQ.C
				// times FixY.
				if (fullHeight)
				{
					this.bounds = new Rect(Rect.MinMaxRect(margin + JQ.D * Stage.FixX, EW.cgr(1340), Stage.ScreenWidth - margin - JQ.D * Stage.FixX, Stage.ScreenHeight));
				}
				else
				{
					this.bounds = new Rect(Rect.MinMaxRect(margin + JQ.D * Stage.FixX, EW.cgr(1344) * Stage.FixY, Stage.ScreenWidth - margin - JQ.D * Stage.FixX, Stage.ScreenHeight - JQ.C * Stage.FixY));
				}
				// Clamping moves only the anchor point, not the popup's whole extent: with bounds
				// xMin 40 and xMax 760, an x of 900 becomes 760 and an x of 10 becomes 40.
				float x = Mathf.Clamp(position.x, this.bounds.xMin, this.bounds.xMax);
				float y = Mathf.Clamp(position.y, this.bounds.yMin, this.bounds.yMax);
				Vector2 clamped = new Vector2(x, y);
				this.popup.SetPosition(clamped);
			}
			// Ticks with a constant step, so the popup updates in the same call even when the
			// frame loop has not ticked it yet.
			this.Tick(EW.cgr(1348));
		}

		/// <summary>
		/// Forwards the step unchanged to the popup; ShopHint keeps no timing of its own.
		/// </summary>
		public void Tick(float delta)
		{
			this.popup.Update(delta);
		}

		/// <summary>
		/// Hides the popup only if it is showing, then ticks it with a constant step just as Show
		/// does.
		/// </summary>
		public void Hide()
		{
			if (this.visible)
			{
				this.visible = EW.A(1352) != 0;
				this.popup.Hide();
			}
			this.Tick(EW.cgr(1356));
		}

		/// <summary>
		/// Screen rectangle tied to a ware. The constructor converts design coordinates to screen
		/// coordinates once, so later Contains checks need no scaling.
		/// </summary>
		public sealed class HintArea
		{
			protected Rect area;

			protected DU ware;

			public Rect Area
			{
				get
				{
					return this.area;
				}
				set
				{
					this.area = value;
				}
			}

			public DU Ware
			{
				get
				{
					return this.ware;
				}
				set
				{
					this.ware = value;
				}
			}

			/// <summary>
			/// The anchor picks the scaling rule. An anchor other than A, B or C leaves the
			/// rectangle exactly as given.
			/// </summary>
			public HintArea(Rect area, DU ware, EU anchor)
			{
				this.area = area;
				this.ware = ware;
				EU eu = anchor;
				switch (eu)
				{
				// x is stretched with the screen width through FixX, while y uses the
				// aspect-keeping FixNoStretch.
				case EU.A:
					this.area.xMin *= Stage.FixX;
					this.area.yMin *= Stage.FixNoStretch;
					this.area.xMax *= Stage.FixX;
					this.area.yMax *= Stage.FixNoStretch;
					break;
				// Both axes use FixNoStretch, so the region keeps its proportions.
				case EU.B:
					this.area.xMin *= Stage.FixNoStretch;
					this.area.yMin *= Stage.FixNoStretch;
					this.area.xMax *= Stage.FixNoStretch;
					this.area.yMax *= Stage.FixNoStretch;
					break;
				// x edges are measured from the right screen edge. With ScreenWidth 800 and
				// FixNoStretch 2, a stored edge of 10 becomes 800 - 20 = 780.
				case EU.C:
					this.area.xMin = Stage.ScreenWidth - this.area.xMin * Stage.FixNoStretch;
					this.area.yMin *= Stage.FixNoStretch;
					this.area.xMax = Stage.ScreenWidth - this.area.xMax * Stage.FixNoStretch;
					this.area.yMax *= Stage.FixNoStretch;
					break;
				}
			}
		}

		/// <summary>
		/// Resolves hint text from the string table XS through SetText. Text may also be assigned
		/// directly after construction.
		/// </summary>
		public sealed class HintText
		{
			protected string text;

			protected XS strings;

			public string Text
			{
				get
				{
					return this.text;
				}
				set
				{
					this.text = value;
				}
			}

			/// <summary>
			/// Maps each listed marketplace item to a ware constant and lets SetText choose the
			/// string. An item not listed leaves text unset.
			/// </summary>
			public HintText(XS strings, ESide side, EMarketplaceItem item)
			{
				this.strings = strings;
				EMarketplaceItem eMarketplaceItem = item;
				switch (eMarketplaceItem)
				{
				case EMarketplaceItem.Warrior_Mercenary:
					this.SetText(side, (DU)EW.A(1704));
					break;
				case EMarketplaceItem.Warrior_Knight:
					this.SetText(side, (DU)EW.A(1708));
					break;
				case EMarketplaceItem.Warrior_Paladin:
					this.SetText(side, (DU)EW.A(1712));
					break;
				case EMarketplaceItem.Warrior_ChiefPaladin:
					this.SetText(side, (DU)EW.A(1716));
					break;
				case EMarketplaceItem.Building_Castle:
					this.SetText(side, (DU)EW.A(1720));
					break;
				case EMarketplaceItem.Building_Cottage:
					this.SetText(side, (DU)EW.A(1724));
					break;
				case EMarketplaceItem.Building_Temple:
					this.SetText(side, (DU)EW.A(1728));
					break;
				case EMarketplaceItem.Building_GuardTower:
					this.SetText(side, (DU)EW.A(1732));
					break;
				case EMarketplaceItem.Building_CannonTower:
					this.SetText(side, (DU)EW.A(1736));
					break;
				case EMarketplaceItem.Enchantment_Armour:
					this.SetText(side, (DU)EW.A(1740));
					break;
				case EMarketplaceItem.Enchantment_Repair:
					this.SetText(side, (DU)EW.A(1744));
					break;
				case EMarketplaceItem.Enchantment_Explosives:
					this.SetText(side, (DU)EW.A(1748));
					break;
				case EMarketplaceItem.Enchantment_DoubleEffort:
					this.SetText(side, (DU)EW.A(1752));
					break;
				case EMarketplaceItem.Warrior_Goblin:
					this.SetText(side, (DU)EW.A(1756));
					break;
				case EMarketplaceItem.Warrior_Orc:
					this.SetText(side, (DU)EW.A(1760));
					break;
				case EMarketplaceItem.Warrior_Mutant:
					this.SetText(side, (DU)EW.A(1764));
					break;
				case EMarketplaceItem.Warrior_SuperMutant:
					this.SetText(side, (DU)EW.A(1768));
					break;
				case EMarketplaceItem.Building_MainCamp:
					this.SetText(side, (DU)EW.A(1772));
					break;
				case EMarketplaceItem.Building_Butchery:
					this.SetText(side, (DU)EW.A(1776));
					break;
				case EMarketplaceItem.Building_Trap:
					this.SetText(side, (DU)EW.A(1780));
					break;
				case EMarketplaceItem.Building_ScoutTower:
					this.SetText(side, (DU)EW.A(1784));
					break;
				case EMarketplaceItem.Building_PoisonTower:
					this.SetText(side, (DU)EW.A(1788));
					break;
				case EMarketplaceItem.Enchantment_Fear:
					this.SetText(side, (DU)EW.A(1792));
					break;
				case EMarketplaceItem.Enchantment_Overwork:
					this.SetText(side, (DU)EW.A(1796));
					break;
				case EMarketplaceItem.Enchantment_PatchUp:
					this.SetText(side, (DU)EW.A(1800));
					break;
				case EMarketplaceItem.Enchantment_Spikes:
					this.SetText(side, (DU)EW.A(1804));
					break;
				case EMarketplaceItem.Spell_Heal:
					this.SetText(side, (DU)EW.A(1808));
					break;
				case EMarketplaceItem.Spell_Sprint:
					this.SetText(side, (DU)EW.A(1812));
					break;
				case EMarketplaceItem.Spell_Might:
					this.SetText(side, (DU)EW.A(1816));
					break;
				case EMarketplaceItem.Spell_Duplicate:
					this.SetText(side, (DU)EW.A(1820));
					break;
				case EMarketplaceItem.Spell_Berserker:
					this.SetText(side, (DU)EW.A(1824));
					break;
				case EMarketplaceItem.Spell_StoneSkin:
					this.SetText(side, (DU)EW.A(1828));
					break;
				case EMarketplaceItem.Spell_Reanimate:
					this.SetText(side, (DU)EW.A(1832));
					break;
				case EMarketplaceItem.Spell_Invisibility:
					this.SetText(side, (DU)EW.A(1836));
					break;
				}
			}

			/// <summary>
			/// Same mapping for level objects, but keyed on ObjectType. The resolved text then has
			/// its placeholder filled in.
			/// </summary>
			public HintText(XS strings, ESide side, W levelObject)
			{
				this.strings = strings;
				switch (levelObject.ObjectType)
				{
				case ELevelObj.Castle:
					this.SetText(side, (DU)EW.A(1840));
					break;
				case ELevelObj.Cottage:
					this.SetText(side, (DU)EW.A(1844));
					break;
				case ELevelObj.Temple:
					this.SetText(side, (DU)EW.A(1848));
					break;
				case ELevelObj.GuardTower:
					this.SetText(side, (DU)EW.A(1852));
					break;
				case ELevelObj.CannonTower:
					this.SetText(side, (DU)EW.A(1856));
					break;
				case ELevelObj.MainCamp:
					this.SetText(side, (DU)EW.A(1860));
					break;
				case ELevelObj.Slaughterhouse:
					this.SetText(side, (DU)EW.A(1864));
					break;
				case ELevelObj.SlavesCage:
					this.SetText(side, (DU)EW.A(1868));
					break;
				case ELevelObj.ScoutTower:
					this.SetText(side, (DU)EW.A(1872));
					break;
				case ELevelObj.PoisonTower:
					this.SetText(side, (DU)EW.A(1876));
					break;
				// A building place gets one of two texts, chosen by comparing get_B of the object
				// cast to Z with a constant.
				case ELevelObj.BuildingPlace:
					if ((int)((Z)levelObject).get_B() == EW.A(1880))
					{
						this.SetText(side, (DU)EW.A(1884));
					}
					else
					{
						this.SetText(side, (DU)EW.A(1888));
					}
					break;
				}
				// Each "_1" in the text is replaced with the controller's Order, so the hint names
				// that object's controller order.
				if (levelObject.ObjectType != ELevelObj.Unknown)
				{
					this.text = this.text.Replace("_1", levelObject.Controller.Order.ToString());
				}
			}

			/// <summary>
			/// Takes the ware directly, as for a HintArea's Ware.
			/// </summary>
			public HintText(XS strings, ESide side, DU ware)
			{
				this.strings = strings;
				this.SetText(side, ware);
			}

			/// <summary>
			/// Text is resolved in two passes. A general string comes first, then a switch for the
			/// side may overwrite it, so a side-specific string wins wherever both match. A ware
			/// matched by neither pass keeps whatever text was there before.
			/// </summary>
			public void SetText(ESide side, DU ware)
			{
				DU current = ware;
				// Cases are offsets from a constant base: a ware at base + 5 gives "ware17" unless
				// the side pass overrides it.
				switch ((int)current - EW.A(1672))
				{
				// Wares outside the first range fall through to a second offset table with its own
				// base.
				default:
					switch ((int)current - EW.A(1676))
					{
					case 3:
						this.text = this.strings.A("ware5");
						break;
					case 4:
						this.text = this.strings.A("ware6");
						break;
					case 5:
						this.text = this.strings.A("ware7");
						break;
					case 6:
						this.text = this.strings.A("ware8");
						break;
					case 8:
						this.text = this.strings.A("ware9");
						break;
					case 9:
						this.text = this.strings.A("ware10");
						break;
					case 10:
						this.text = this.strings.A("ware11");
						break;
					case 11:
						this.text = this.strings.A("ware12");
						break;
					case 12:
						this.text = this.strings.A("ware13");
						break;
					case 13:
						this.text = this.strings.A("ware14");
						break;
					case 14:
						this.text = this.strings.A("ware15");
						break;
					case 16:
						this.text = this.strings.A("ware16");
						break;
					// Offset zero in the second table yields an empty string rather than a table
					// lookup.
					case 0:
						this.text = string.Empty;
						break;
					}
					break;
				case 5:
					this.text = this.strings.A("ware17");
					break;
				case 6:
					this.text = this.strings.A("ware18");
					break;
				case 7:
					this.text = this.strings.A("ware19");
					break;
				case 8:
					this.text = this.strings.A("ware20");
					break;
				case 9:
					this.text = this.strings.A("ware21");
					break;
				case 0:
					this.text = this.strings.A("ware22");
					break;
				case 1:
					this.text = this.strings.A("ware23");
					break;
				case 2:
					this.text = this.strings.A("ware24");
					break;
				case 3:
					this.text = this.strings.A("ware25");
					break;
				case 4:
					this.text = this.strings.A("ware26");
					break;
				case 15:
					this.text = this.strings.A("ware27");
					break;
				case 16:
					this.text = this.strings.A("ware28");
					break;
				case 17:
					this.text = this.strings.A("ware29");
					break;
				case 18:
					this.text = this.strings.A("ware30");
					break;
				case 19:
					this.text = this.strings.A("ware31");
					break;
				case 10:
					this.text = this.strings.A("ware32");
					break;
				case 11:
					this.text = this.strings.A("ware33");
					break;
				case 12:
					this.text = this.strings.A("ware34");
					break;
				case 13:
					this.text = this.strings.A("ware35");
					break;
				case 14:
					this.text = this.strings.A("ware36");
					break;
				}
				// One side uses the table based at EW.A(1684) and every other side the one at
				// EW.A(1696). Some keys, such as "ware45" to "ware47", appear in both tables at
				// different offsets.
				if ((int)side == EW.A(1680))
				{
					current = ware;
					switch ((int)current - EW.A(1684))
					{
					case 0:
						this.text = this.strings.A("ware37");
						break;
					case 1:
						this.text = this.strings.A("ware38");
						break;
					case 2:
						this.text = this.strings.A("ware39");
						break;
					case 6:
						this.text = this.strings.A("ware44");
						break;
					case 7:
						this.text = this.strings.A("ware41");
						break;
					case 8:
						this.text = this.strings.A("ware43");
						break;
					case 9:
						this.text = this.strings.A("ware42");
						break;
					case 14:
						this.text = this.strings.A("ware45");
						break;
					case 15:
						this.text = this.strings.A("ware46");
						break;
					case 16:
						this.text = this.strings.A("ware47");
						break;
					case 17:
						this.text = this.strings.A("ware48");
						break;
					case 18:
						this.text = this.strings.A("ware49");
						break;
					case 19:
						this.text = this.strings.A("ware50");
						break;
					case 20:
						this.text = this.strings.A("ware51");
						break;
					case 26:
						this.text = this.strings.A("ware52");
						break;
					case 27:
						this.text = this.strings.A("ware53");
						break;
					case 28:
						this.text = this.strings.A("ware54");
						break;
					case 29:
						this.text = this.strings.A("ware55");
						break;
					case 35:
						this.text = this.strings.A("ware40");
						break;
					// Outside the offset cases, two exact ware values still get their own strings.
					default:
						if ((int)current == EW.A(1688))
						{
							this.text = this.strings.A("ware56");
						}
						else if ((int)current == EW.A(1692))
						{
							this.text = this.strings.A("ware57");
						}
						break;
					}
				}
				else
				{
					// Same override pattern for the remaining side, with its own base and key set.
					current = ware;
					switch ((int)current - EW.A(1696))
					{
					case 0:
						this.text = this.strings.A("ware58");
						break;
					case 1:
						this.text = this.strings.A("ware59");
						break;
					case 2:
						this.text = this.strings.A("ware60");
						break;
					case 7:
						this.text = this.strings.A("ware62");
						break;
					case 8:
						this.text = this.strings.A("ware63");
						break;
					case 9:
						this.text = this.strings.A("ware64");
						break;
					case 10:
						this.text = this.strings.A("ware65");
						break;
					case 11:
						this.text = this.strings.A("ware46");
						break;
					case 12:
						this.text = this.strings.A("ware45");
						break;
					case 18:
						this.text = this.strings.A("ware47");
						break;
					case 19:
						this.text = this.strings.A("ware66");
						break;
					case 20:
						this.text = this.strings.A("ware67");
						break;
					case 21:
						this.text = this.strings.A("ware68");
						break;
					case 22:
						this.text = this.strings.A("ware69");
						break;
					case 27:
						this.text = this.strings.A("ware70");
						break;
					case 28:
						this.text = this.strings.A("ware71");
						break;
					case 29:
						this.text = this.strings.A("ware72");
						break;
					case 30:
						this.text = this.strings.A("ware73");
						break;
					case 33:
						this.text = this.strings.A("ware61");
						break;
					case 38:
						this.text = this.strings.A("ware74");
						break;
					// A single exact ware value here maps to the "pay2" key instead of a "ware"
					// key.
					default:
						if ((int)current == EW.A(1700))
						{
							this.text = this.strings.A("pay2");
						}
						break;
					}
				}
			}
		}
	}
}
