/*
 * A popup window built on AF that announces a currency reward. The constructor takes an OK button,
 * a currency icon and three labels from the world's factory, at depths offset from the window's
 * own. SetReward fills them from a PurchaseNotification and widens the panel for long detail text.
 * The per-frame override then lays them out around the window anchor. Layout reads the labels'
 * current widths, so it follows whatever SetReward last wrote.
 */
using UnityEngine;

				namespace A{
					public sealed class CurrencyRewardWindow : AF
					{
						protected TB currencyIcon;
						protected TextLabel reasonLabel;
						protected TextLabel detailLabel;
						protected TextLabel amountLabel;
						protected XS texts;
						protected CommonElements elements;
						protected PurchaseNotification.EReason reason;
						protected int amount;
						protected ECurrency currency;
						protected WD okButton;
						protected float detailPadding;
						protected float screenMargin;
					    
						/// <summary>
						/// Panel size is scaled by Stage.FixX and FixY; the title starts empty and
						/// SetReward sets it.
						/// </summary>
						public CurrencyRewardWindow (Stage stage, CommonElements common, SharedPanelsElements shared, FastFont titleFont, FastTexture titleFontTexture, FastFont font, FastTexture fontTexture, int depth) : base (stage, common.m_texPanelBackground, EW.cgr(14673) * Stage.FixX, EW.cgr(14677) * Stage.FixY, common.m_texTitleBackground, titleFont, titleFontTexture, string.Empty, common.m_texBtnX, depth)
						{
							this.texts = stage.Game.SharedState.Texts;
							this.elements = common;
							TB tB = stage.Game.World.get_A().A ();
							tB.set_B (common.m_texBtnGreat);
							tB.D ();
							tB.set_C (depth + EW.A(14681));
							tB.set_F (EW.cgr(14685));
							// The OK button is wrapped from its sprite and registered through
							// base.get_C(), next to the window's close button.
							this.okButton = XD.A (tB);
							base.get_C().A (this.okButton);
							this.currencyIcon = stage.Game.World.get_A().A ();
							this.currencyIcon.set_B (common.m_texCurrency [EW.A(14689)]);
							this.currencyIcon.C ();
							this.currencyIcon.set_C (depth + EW.A(14693));
							this.currencyIcon.set_D (EW.cgr(14697));
							this.reasonLabel = stage.Game.World.get_A().A ();
							this.reasonLabel.set_B (font);
							this.reasonLabel.set_B (fontTexture);
							this.reasonLabel.set_C (depth + EW.A(14701));
							this.reasonLabel.set_B (TS.SS.QS.ER.DB);
							this.detailLabel = stage.Game.World.get_A().A ();
							this.detailLabel.set_B (font);
							this.detailLabel.set_B (fontTexture);
							this.detailLabel.set_C (depth + EW.A(14705));
							this.detailLabel.set_B (TS.SS.QS.ER.DB);
							this.amountLabel = stage.Game.World.get_A().A ();
							this.amountLabel.set_B (font);
							this.amountLabel.set_B (fontTexture);
							this.amountLabel.set_C (depth + EW.A(14709));
							this.amountLabel.set_B (TS.SS.QS.ER.DB);
							this.ach.D (EW.cgr(14713));
							base.set_E (new Vector2 ((float)(Stage.ScreenWidth / EW.A(14717)), EW.cgr(14721) * Stage.FixY));
							base.set_G (new Vector2 ((float)(Stage.ScreenWidth / EW.A(14725)), EW.cgr(14729) * Stage.FixY));
							base.set_C (EW.A(14733) != 0);
						}
					    
						public PurchaseNotification.EReason Reason { get { return this.reason; } }

						public int Amount { get { return this.amount; } }

						public ECurrency Currency { get { return this.currency; } }

						public WD OkButton { get { return this.okButton; } }
						
						public void SetReward(PurchaseNotification reward)
						{
							this.reason = reward.A;
							this.amount = reward.arw;
							this.currency = reward.arx;
							// The icon uses one of two texture slots, chosen by whether the
							// currency equals a table value.
							this.currencyIcon.set_B (this.elements.m_texCurrency [(int)this.currency != EW.A(14597) ? EW.A(14605) : EW.A(14601)]);
							// The title is looked up by the EReason name, so every reason needs an
							// entry in the text table.
							base.set_C (this.texts.A (reward.A.ToString ()));
							this.reasonLabel.set_B (this.texts.A (DW.A(11915)));
							// Each label's F runs right after its text is set, before its Width is
							// read here or during layout.
							this.reasonLabel.F ();
							this.amountLabel.set_B (reward.arw.ToString ());
							this.amountLabel.F ();
							// Gift shows the notification's own string, and the other two reasons
							// use table text. Any other reason keeps the previous detail text.
							switch (reward.A)
							{
							case PurchaseNotification.EReason.Gift:
								this.detailLabel.set_B (reward.ary);
								break;
							case PurchaseNotification.EReason.Purchase:
								this.detailLabel.set_B (this.texts.A (DW.A(11946)));
								break;
							case PurchaseNotification.EReason.SpecialOffer:
								this.detailLabel.set_B (this.texts.A (DW.A(11985)));
								break;
							}
							this.detailLabel.F ();
							// The panel grows only when the detail plus padding is wider than it.
							// If that would also pass screen width minus margin, the label is
							// given that limit minus padding first; with screen 800, margin 40 and
							// padding 20 the label gets 740. The panel is then sized from the
							// label width.
							if (this.detailLabel.Width + this.detailPadding > this.acd.Width)
							{
								if (this.detailLabel.Width + this.detailPadding > (float)Screen.width - this.screenMargin)
								{
									this.detailLabel.set_B ((float)Screen.width - this.screenMargin - this.detailPadding);
								}
								this.acd.set_B (this.detailLabel.Width + this.detailPadding);
							}
						}
					    
						/// <summary>
						/// The base update runs first, so base.get_D() holds this frame's anchor.
						/// The row is chained: the icon reads the reason label's new position and
						/// the amount reads the icon's, so this order must hold. The reason label
						/// shifts left by scaled icon and amount widths.
						/// </summary>
						public override void A (float elapsed) {
							base.A (elapsed);
							this.reasonLabel.set_B (base.get_D () + new Vector2 (EW.cgr(14609) * Stage.FixX - (this.currencyIcon.Width * this.currencyIcon.get_D () / EW.cgr(14613)) - (this.amountLabel.Width * this.amountLabel.get_D () / EW.cgr(14617)), EW.cgr(14621) * Stage.FixY));
							this.currencyIcon.set_B (((L)this.reasonLabel).get_B () + new Vector2 (EW.cgr(14625) * Stage.FixX + (this.reasonLabel.Width * this.reasonLabel.get_D () / EW.cgr(14629)), EW.cgr(14633) * Stage.FixY));
							this.amountLabel.set_B (((L)this.currencyIcon).get_B () + new Vector2 (EW.cgr(14637) * Stage.FixX + (this.amountLabel.Width * this.amountLabel.get_D () / EW.cgr(14641)), EW.cgr(14645) * Stage.FixY));
							this.detailLabel.set_B (base.get_D () + new Vector2 (EW.cgr(14649) * Stage.FixX, EW.cgr(14653) * Stage.FixY));
							// X uses FixNoStretch, unlike the other elements, and Y is derived
							// from the panel's C value.
							this.okButton.cih (base.get_D () + new Vector2 (EW.cgr(14657) * Stage.FixNoStretch, this.acd.get_C () / EW.cgr(14661)));
							this.okButton.C ();
						}
					}
				}
