/*
 * A sell button for an owner YE. Show creates its sprite and WD button, hooks OnClick and adds the
 * button to a ButtonGroup; Hide undoes this and returns the sprite to the world. A click resets
 * the group and, when canSell holds, sells through the battle: over the network in multiplayer,
 * otherwise through battle.W(). The shown flag makes repeat Show or Hide calls return early.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

				namespace A{
					public sealed class SellBuildingButton
					{
						protected bool shown;
						protected YE owner;
						protected ButtonGroup group;
						
						protected WD button;
						
						protected TB sprite;
						
						/// <summary>
						/// Picks the enabled or disabled texture and sound in UpdateState, and
						/// gates selling in OnClick.
						/// </summary>
						protected bool canSell;
						
						protected bool available = EW.A(14813) != 0;
					    
						public SellBuildingButton (YE owner)
						{
							this.owner = owner;
						}
						
						public WD Button { get { return this.button; } set { this.button = value; } }

						public bool Available { get { return this.available; } set { this.available = value; } }
						
						public bool IsShown()
						{
							return this.shown;
						}
						
						/// <summary>
						/// Returns early when already shown, so the group never receives the button
						/// twice.
						/// </summary>
						public void Show(ButtonGroup buttonGroup)
						{
							if (this.IsShown())
							{
								return;
							}
							this.sprite = this.owner.Battle.Game.World.A.CreateSprite();
							this.sprite.set_C(EW.A(14737));
							this.sprite.set_B(this.owner.Battle.m_texBtnSell);
							this.sprite.D();
							this.button = XD.A((L)this.sprite);
							this.button.add_A(new EventHandler(this.OnClick));
							this.group = buttonGroup;
							this.group.Add(this.button);
							this.shown = EW.A(14741) != 0;
							// UpdateState dereferences the sprite, button and group, so it must
							// follow their setup.
							this.UpdateState();
							this.owner.Update(EW.cgr(14745));
						}
						
						public void Hide()
						{
							if (!this.IsShown())
							{
								return;
							}
							// Removing through the group first lets ButtonGroup clear any focus,
							// active or press reference to this button.
							this.group.Remove(this.button);
							this.button = null;
							this.group = null;
							this.owner.Battle.Game.World.A.A(this.sprite);
							this.sprite = null;
							this.shown = EW.A(14749) != 0;
						}
						
						protected void UpdateState()
						{
							if (this.canSell)
							{
								this.sprite.set_B(this.owner.Battle.m_texBtnSell);
								this.button.A((WD.UD)EW.A(14753)).set_C(EW.cgr(14757));
								this.button.A((WD.UD)EW.A(14761)).set_C(EW.cgr(14765));
								this.button.set_A(this.owner.Battle.m_sndSellBuilding);
							}
							else
							{
								this.sprite.set_B(this.owner.Battle.m_texBtnSellDisabled);
								this.button.A((WD.UD)EW.A(14769)).set_C(EW.cgr(14773));
								this.button.A((WD.UD)EW.A(14777)).set_C(EW.cgr(14781));
								this.button.set_A(this.owner.Battle.m_sndMenuClick);
							}
							// Pushes a synthetic update with a fixed elapsed time through the
							// group, so the new look applies before the next frame.
							Stage.UV uV = new Stage.UV(EW.cgr(14785));
							this.group.OnUpdate(this, uV);
						}
						
						protected void OnClick(object sender, EventArgs e)
						{
							// The group is reset before the canSell check, so focus and press are
							// cleared even when selling is not allowed.
							this.group.Reset();
							if (this.canSell)
							{
								Battle battle = this.owner.Battle;
								if (battle.Multiplayer)
								{
									// A selection of any other type casts to null; selling
									// proceeds only if battle.coy accepts the object.
									W commandCenter = battle.BattleInput.SelectedObject as W;
									if (battle.coy(commandCenter))
									{
										battle.NetworkManager.A(((M)commandCenter).Position);
										battle.N(commandCenter);
										battle.Game.World.A.Buildings.D(commandCenter);
										// The building's list node is cleared after its removal
										// from Buildings.
										commandCenter.set_C((LinkedListNode<Z>)null);
									}
								}
								else
								{
									battle.W();
								}
							}
						}
					}
				}
