/*
 * Shows a pulsing banner with a text label on the end-game screen. The constructor builds both
 * around a fixed base position. Update, called with elapsed time, fades them by the visibility
 * tween according to Shown. It also scales them with a sine of the pulse tween, and both tweens
 * are owned here.
 */
using UnityEngine;

				namespace A{
					public sealed class EndGameWaveProgress
					{
						protected EndGame endGame;
						
						protected TB banner;
						
						protected T label;
						
						protected Vector2 basePosition;
						
						protected US pulse = new US();
						
						protected US visibility = new US();
						
						protected bool shown;
						
						public EndGameWaveProgress(EndGame endGame, Vector2 position, FastTexture texture, FastFont font, FastTexture fontTexture, int depth)
						{
							this.endGame = endGame;
							this.banner = endGame.Game.World.get_A().A();
							this.banner.set_B(texture);
							this.banner.C();
							this.banner.set_C(depth);
							this.banner.set_F(EW.cgr(14849));
							// The label box is sized to the banner's Width and C value.
							Vector2 vector2 = new Vector2(((L)this.banner).Width, ((L)this.banner).get_C());
							this.label = new T(endGame.Game.World, font, fontTexture, endGame.Game.SharedState.Side, EW.cgr(14853));
							this.label.B(Vector2.zero, vector2, endGame.Game.SharedState.Texts.A(DW.A(12032)));
							this.label.A(depth + EW.A(14857));
							// The label colour is chosen by the player's side.
							this.label.A((int)endGame.Game.SharedState.Side != EW.A(14861) ? TS.SS.QS.ER.JB : TS.SS.QS.ER.IB);
							this.label.set_C(EW.cgr(14865));
							this.label.E(EW.cgr(14869));
							this.basePosition = position;
						}
					    
						public bool Shown { get { return shown; } set { shown = value; } }

                        public void Update(float elapsed)
                        {
                            // Shown only picks the fade direction; alpha moves gradually, so
                            // toggling mid-fade reverses from the current value.
                            if (this.shown)
                            {
                                this.visibility.C(elapsed, TS.SS.VL.ML.B);
                            }
                            else
                            {
                                this.visibility.cne(elapsed, TS.SS.VL.ML.C);
                            }
                            float value = this.visibility.get_A();
                            this.banner.set_F(value);
                            this.label.E(value);
                            // The pulse advances with cnd every frame, whether or not the banner
                            // is shown.
                            this.pulse.cnd(elapsed, TS.SS.VL.ML.A);
                            float minScale = EW.cgr(14817);
                            // scale = min + (max − min)·sin(pulse·k); with min 0.9, max 1.1 and a
                            // sine of 0.5, scale is 1.0.
                            float scale = minScale + (EW.cgr(14821) - minScale) * Mathf.Sin(this.pulse.get_A() * EW.cgr(14825));
                            this.banner.set_D(scale);
                            this.label.set_B(scale);
                            // The offset is scaled by (constant − scale), so it moves opposite to
                            // scale changes; the label then follows at a screen-scaled offset.
                            Vector2 vector2 = this.basePosition + new Vector2(((L)this.banner).Width * EW.cgr(14829), EW.cgr(14833)) * (EW.cgr(14837) - scale);
                            ((L)this.banner).set_B(vector2);
                            this.label.set_B(vector2 + new Vector2(EW.cgr(14841) * Stage.FixX, EW.cgr(14845) * Stage.FixY));
                        }
					}
				}
