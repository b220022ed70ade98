/*
 * Drives a set of WD buttons from a Stylus pointer. Each frame OnUpdate finds the button under the
 * pointer and steps the focused button through its state machine using its Tween. It then sets
 * every other button's state and tween from the focused one. Activate calls the button's A method
 * and raises ButtonActivated, and ButtonCompleted fires once the activation tween runs out.
 * focusedButton, activeButton and pressedButton are shared references, and Remove and Reset clear
 * them so no stale button stays tracked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

				namespace A{
					public class ButtonGroup
					{
						/// <summary>
						/// Defaults come from a shared settings table; each has a setter so a
						/// caller can override it for one group.
						/// </summary>
						protected float showSpeed = TS.SS.QS.YQ.QQ.A;
						protected float focusSpeed = TS.SS.QS.YQ.RQ.A;
						protected float activateSpeed = TS.SS.QS.YQ.SQ.A;
						protected float resetSpeed = TS.SS.QS.YQ.TQ.A;
						protected float focusThreshold = TS.SS.QS.YQ.PQ.A;
						
						/// <summary>
						/// Hit tests scan this list in insertion order, so where buttons overlap
						/// the one added first wins.
						/// </summary>
						protected List<WD> buttons = new List<WD>();
						
						protected Stylus input;
						
						/// <summary>
						/// focusedButton is set only in OnUpdate, once the focus tween reaches
						/// focusThreshold. activeButton holds a button from Activate until its
						/// activation completes. pressedButton pins the first button hit while
						/// input is held, so dragging onto another button cannot focus it.
						/// </summary>
						protected WD focusedButton;
						protected WD activeButton;
						protected WD pressedButton;
						
						/// <summary>
						/// Feeds the per-frame engage flag in OnUpdate; it is rewritten when the
						/// pointer misses every button, when input stops or the group is disabled,
						/// and when the pointer leaves the focused button.
						/// </summary>
						protected bool locked;
						
						protected bool enabled = EW.A(14593) != 0;
						
						protected AudioClip defaultSound;
						
						protected AudioSource audioSource;

					    /// <summary>
					    /// Both references must be non-null before OnUpdate or PlaySound run, since
					    /// both dereference them directly.
					    /// </summary>
					    public ButtonGroup(Stylus input, AudioSource audioSource)
					    {
					        this.input = input;
					        this.audioSource = audioSource;
					    }
					
						public event EventHandler ButtonActivated;
					
						public event EventHandler ButtonCompleted;

						public float ShowSpeed { get { return showSpeed; } set { showSpeed = value; } }

						public float FocusSpeed { get { return focusSpeed; } set { focusSpeed = value; } }

						public float ActivateSpeed { get { return activateSpeed; } set { activateSpeed = value; } }

						public float ResetSpeed { get { return resetSpeed; } set { resetSpeed = value; } }

						public float FocusThreshold { get { return focusThreshold; } set { focusThreshold = value; } }

						public List<WD> Buttons { get { return buttons; } set { buttons = value; } }

						public bool Locked { get { return locked; } set { locked = value; } }

						public bool Enabled { get { return enabled; } set { enabled = value; } }

						public AudioClip DefaultSound { get { return defaultSound; } set { defaultSound = value; } }
						
						/// <summary>
						/// Duplicates are not checked: a button added twice is visited twice per
						/// frame, and Remove takes out only its first occurrence.
						/// </summary>
						public void Add(WD button)
						{
							this.buttons.Add(button);
						}
						
						/// <summary>
						/// Clears every tracked reference to the removed button, so OnUpdate never
						/// drives a button that has left the group.
						/// </summary>
						public void Remove(WD button)
						{
							this.buttons.Remove(button);
							if (this.focusedButton == button)
							{
								this.focusedButton = null;
							}
							if (this.activeButton == button)
							{
								this.activeButton = null;
							}
							if (this.pressedButton == button)
							{
								this.pressedButton = null;
							}
						}
						
						/// <summary>
						/// States are set before focusedButton is cleared, because the loop
						/// compares each button against it to choose between the two rest states.
						/// </summary>
						public void Reset()
						{
							foreach (WD button in this.buttons)
							{
								if (button != this.focusedButton)
								{
									button.Tween.set_A(EW.cgr(14429));
									button.set_A((WD.TD)EW.A(14433));
								}
								else
								{
									button.Tween.set_A(EW.cgr(14437));
									button.set_A((WD.TD)EW.A(14441));
								}
							}
							this.focusedButton = null;
							this.activeButton = null;
							this.pressedButton = null;
							this.locked = EW.A(14445) != 0;
						}
						
						/// <summary>
						/// Ignored when a button is already active or this button is not in the one
						/// state the table value names.
						/// </summary>
						public void TryActivate(WD button)
						{
							if (this.activeButton == null && (int)button.State == EW.A(14449))
							{
								this.Activate(button);
							}
						}
						
						/// <summary>
						/// Has no guard, unlike TryActivate: it replaces any current active button.
						/// Handlers receive a DF carrying the button.
						/// </summary>
						public void Activate(WD button)
						{
							this.activeButton = button;
							button.A();
							if (this.ButtonActivated != null)
							{
								EventArgs eventArgs = new ButtonGroup.DF(button);
								this.ButtonActivated(this, eventArgs);
							}
						}
						
						/// <summary>
						/// Raised only from OnUpdate, once the focused button's activation tween
						/// runs out.
						/// </summary>
						private void RaiseCompleted(WD button)
						{
							if (this.ButtonCompleted != null)
							{
								EventArgs eventArgs = new ButtonGroup.CompletedEventArgs(button);
								this.ButtonCompleted(this, eventArgs);
							}
						}
						
						public WD GetActiveButton()
						{
							return this.activeButton;
						}
						
						/// <summary>
						/// Calls B on the active button but keeps the reference; activeButton is
						/// cleared only on completion, Remove or Reset.
						/// </summary>
						public void ReleaseActive()
						{
							if (this.activeButton != null)
							{
								this.activeButton.B();
							}
						}
						
						/// <summary>
						/// Returns the first button whose B(x, y) test passes, or null for an empty
						/// list or a miss.
						/// </summary>
						public WD FindButtonAt(int x, int y)
						{
							foreach (WD button in this.buttons)
							{
								if (button.B(x, y))
								{
									return button;
								}
							}
							return null;
						}
						
						/// <summary>
						/// The button's own clip takes precedence over DefaultSound; if neither is
						/// set, nothing plays.
						/// </summary>
						protected void PlaySound(WD button)
						{
							if (button.Sound != null)
							{
								this.audioSource.PlayOneShot(button.Sound);
							}
							else if (this.DefaultSound != null)
							{
								this.audioSource.PlayOneShot(this.DefaultSound);
							}
						}
						
						/// <summary>
						/// Uses the same first-match scan as FindButtonAt, but with a Vector2 and
						/// each button's A test.
						/// </summary>
						public bool HitTest(Vector2 point)
						{
							foreach (WD button in this.buttons)
							{
								if (button.A(point))
								{
									return EW.A(14453) != 0;
								}
							}
							return EW.A(14457) != 0;
						}
						
						/// <summary>
						/// e must be a Stage.UV; any other type leaves uV null and the next line
						/// throws.
						/// </summary>
						public void OnUpdate(object sender, System.EventArgs e)
						{
							Stage.UV uV = e as Stage.UV;
							float elapsedTime = uV.A();
							WD focused = this.focusedButton;
							// flag takes a fixed table value when input.get_B() fails or the group
							// is disabled; otherwise it depends on whether locked matches a table
							// value.
							bool flag = (!this.input.get_B() || !this.enabled) ? EW.A(14465) != 0 : (this.locked ? 1 : 0) == EW.A(14461);
							// A new focus candidate is sought only when none carried over from the
							// previous frame and flag is set.
							if (focused == null)
							{
								if (flag)
								{
									WD hovered = this.FindButtonAt(this.input.get_A(), this.input.get_B());
									if (hovered != null)
									{
										if (this.pressedButton == null || this.pressedButton == hovered)
										{
											this.pressedButton = hovered;
											// Buttons in TD.A, or in the state the table value
											// names, cannot become the focus candidate.
											if (hovered.State != WD.TD.A && (int)hovered.State != EW.A(14469))
											{
												focused = hovered;
											}
										}
									}
									if (hovered == null)
									{
										this.locked = EW.A(14473) != 0;
									}
								}
							}
							// Stopping input or disabling the group drops the press pin on every
							// such frame.
							if (!this.input.get_B() || !this.enabled)
							{
								this.pressedButton = null;
								this.locked = EW.A(14477) != 0;
							}
							// Sliding off the focused button cancels engagement for this frame.
							if (focused != null && !focused.B(this.input.get_A(), this.input.get_B()))
							{
								flag = EW.A(14481) != 0;
								this.locked = EW.A(14485) != 0;
							}
							if (focused != null)
							{
								// Cases are offsets from a table base value, so each maps to a
								// WD.TD state only through that value.
								switch ((int)focused.State - EW.A(14489))
								{
								case 8:
									break;
								case 0:
								case 1:
									focused.set_A((WD.TD)EW.A(14493));
									focused.Tween.set_A(EW.cgr(14497));
									break;
								case 5:
									// Activation needs flag cleared while the pointer is still
									// over the button and focus already committed.
									if (!flag && focused.B(this.input.get_A(), this.input.get_B()) && this.focusedButton != null)
									{
										focused.Tween.set_A(EW.cgr(14501));
										focused.set_A((WD.TD)EW.A(14505));
										this.PlaySound(focused);
										this.Activate(focused);
										// A ButtonActivated handler may remove the button; if it
										// does, the local reference is dropped so the rest of the
										// frame leaves it alone.
										if (!this.buttons.Contains(focused))
										{
											focused = null;
										}
									}
									else if (!flag)
									{
										// flag dropped without the conditions above, so focus is
										// abandoned without activating.
										this.focusedButton = null;
										this.locked = EW.A(14509) != 0;
									}
									break;
								case 6:
									if (!focused.B(this.input.get_A(), this.input.get_B()))
									{
										focused.set_A((WD.TD)EW.A(14513));
										this.focusedButton = null;
									}
									else if (!flag)
									{
										focused.set_A((WD.TD)EW.A(14517));
										this.PlaySound(focused);
										this.Activate(focused);
									}
									break;
								case 7:
									// Winds the tween with cne at activateSpeed; once cna reports
									// done, the active slot is freed and ButtonCompleted is
									// raised.
									focused.Tween.cne(elapsedTime, this.activateSpeed);
									if (focused.Tween.cna())
									{
										focused.set_A((WD.TD)EW.A(14521));
										this.activeButton = null;
										this.RaiseCompleted(focused);
									}
									break;
								}
								if (focused != null)
								{
									// Focus builds while flag holds. With focusSpeed 2 and
									// focusThreshold 0.5, the button becomes focusedButton once
									// the tween value reaches 0.25, and it changes state only when
									// the tween also reports B.
									if ((int)focused.State == EW.A(14525) && !focused.Tween.B())
									{
										if (flag)
										{
											focused.Tween.C(elapsedTime, this.focusSpeed);
											if (focused.Tween.get_A() * this.focusSpeed >= this.focusThreshold)
											{
												this.focusedButton = focused;
												if (focused.Tween.B())
												{
													focused.set_A((WD.TD)EW.A(14529));
												}
											}
										}
									}
									focused.C();
								}
							}
							// When a button has focus, the other buttons copy its tween value in
							// some of its states so they animate in step, or snap to fixed values
							// otherwise. When none has focus, each button runs its own tween.
							foreach (WD button in this.buttons)
							{
								if (button != focused)
								{
									if (focused != null)
									{
										switch ((int)focused.State - EW.A(14533))
										{
										case 0:
										case 1:
										case 5:
											button.set_A((WD.TD)EW.A(14537));
											button.Tween.set_A(focused.Tween.get_A());
											break;
										case 7:
											button.set_A((WD.TD)EW.A(14541));
											button.Tween.set_A(focused.Tween.get_A());
											break;
										case 8:
											button.set_A((WD.TD)EW.A(14545));
											button.Tween.set_A(EW.cgr(14549));
											break;
										default:
											button.set_A((WD.TD)EW.A(14553));
											button.Tween.set_A(EW.cgr(14557));
											break;
										}
									}
									else
									{
										switch (button.State)
										{
										case WD.TD.A:
											// Advances at the button's own B rate only while the
											// tween is unfinished and that rate exceeds a table
											// value; otherwise the button snaps to the next state.
											if (!button.Tween.B() && button.get_B() > EW.cgr(14561))
											{
												button.Tween.C(elapsedTime, button.get_B());
											}
											else
											{
												button.set_A((WD.TD)EW.A(14565));
												button.Tween.set_A(EW.cgr(14569));
											}
											break;
										case WD.TD.B:
											button.Tween.C(elapsedTime, this.showSpeed);
											if (button.Tween.B())
											{
												button.set_A((WD.TD)EW.A(14573));
												button.Tween.set_A(EW.cgr(14577));
											}
											break;
										case WD.TD.J:
											button.Tween.cne(elapsedTime, this.activateSpeed);
											if (button.Tween.cna())
											{
												button.set_A((WD.TD)EW.A(14581));
											}
											break;
										// D and H both wind back at resetSpeed.
										case WD.TD.D:
										case WD.TD.H:
											button.Tween.cne(elapsedTime, this.resetSpeed);
											if (button.Tween.cna())
											{
												button.set_A((WD.TD)EW.A(14585));
											}
											break;
										default:
											button.set_A((WD.TD)EW.A(14589));
											break;
										}
									}
									button.C();
								}
							}
						}
					    
						/// <summary>
						/// Event args for ButtonActivated; GetButton, A and Button all return the
						/// same stored button.
						/// </summary>
						public sealed class DF : System.EventArgs
						{
							private WD button;
							
							public DF(WD button)
							{
								this.button = button;
							}
							
							public WD GetButton()
							{
								return this.button;
							}

							public WD A()
							{
								return this.button;
							}

							public WD Button
							{
								get { return this.button; }
							}
						}
						
						/// <summary>
						/// Event args for ButtonCompleted, carrying the finished button.
						/// </summary>
						public sealed class CompletedEventArgs : System.EventArgs
						{
							private WD button;
							
							public CompletedEventArgs(WD button)
							{
								this.button = button;
							}
							
							public WD GetButton()
							{
								return this.button;
							}
						}
					}
				}
