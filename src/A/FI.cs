/*
 * Lays out a horizontal bar for the owner YE from two NB pieces taken from the owner's World: bca
 * is the filled part in fillColor and bbz is the remaining part in black. clm creates the pieces
 * and D hands them back; while they are absent, both layout methods return at once. A lays the bar
 * out at a given position and width, while B takes the width from the owner's Value and its
 * ScreenPosition.
 */
using UnityEngine;

namespace A {
	public class FI {
		protected YE bbx;
		protected bool bby;
		protected NB bbz;
		protected NB bca;
		/// <summary>
		/// bcb scales the empty part's F and bcc scales the filled part's F; each is multiplied by
		/// bcd when it is applied.
		/// </summary>
		protected float bcb = EW.cgr(36729);
		protected float bcc = EW.cgr(36733);
		protected float bcd = EW.cgr(36737);
		protected float bce;
		protected float E;
		protected float F = TS.SS.QS.LR.A;
		private Color fillColor = Color.white;

		public FI(YE owner) {
			bbx = owner;
		}

		public float get_C() {
			return bcc;
		}

		/// <summary>
		/// This setter writes both factors at once, while set_E and set_F change only one of them.
		/// </summary>
		public void set_C(float value) {
			bcb = value;
			bcc = value;
		}

		public float get_D() {
			return bcd;
		}

		public void set_D(float value) {
			bcd = value;
		}

		public float get_E() {
			return bcb;
		}

		public void set_E(float value) {
			bcb = value;
		}

		public float get_F() {
			return bcc;
		}

		public void set_F(float value) {
			bcc = value;
		}

		public float get_G() {
			return bce;
		}

		public void set_G(float value) {
			bce = value;
		}

		public float get_H() {
			return E;
		}

		public void set_H(float value) {
			E = value;
		}

		public float get_I() {
			return F;
		}

		public void set_I(float value) {
			F = value;
		}

		public bool C() {
			return bby;
		}

		public Color get_Color() {
			return fillColor;
		}

		/// <summary>
		/// Before clm runs, the color is only stored; clm applies it when it creates bca.
		/// </summary>
		public void set_C(Color value) {
			fillColor = value;
			if (C()) {
				bca.set_B(fillColor);
			}
		}

		public void clm() {
			if (C()) {
				return;
			}
			// Both pieces share this thickness: the stage value scaled by Stage.FixNoStretch and
			// rounded to whole units.
			float thickness = Mathf.Round(TS.SS.QS.LR.A * Stage.FixNoStretch);
			bbz = bbx.World.get_A().A();
			bbz.set_C(EW.A(36621));
			bbz.set_B(Color.black);
			bbz.set_C(thickness);
			bbz.set_F(EW.cgr(36625));
			bca = bbx.World.get_A().A();
			bca.set_C(EW.A(36629));
			bca.set_B(fillColor);
			bca.set_C(thickness);
			bca.set_F(EW.cgr(36633));
			bby = EW.A(36637) != 0;
		}

		public void D() {
			if (!C()) {
				return;
			}
			// The pieces go back to the same World source that made them and are nulled, so a
			// later clm builds new ones.
			bbx.World.get_A().A(bca);
			bbx.World.get_A().A(bbz);
			bca = null;
			bbz = null;
			bby = EW.A(36641) != 0;
		}

		/// <summary>
		/// The bar height is F scaled by Stage.FixNoStretch and floored.
		/// </summary>
		public float J() {
			return Mathf.Floor(F * Stage.FixNoStretch);
		}

		public virtual void A(float elapsed, Vector3 position, float width) {
			if (!C()) {
				return;
			}
			if (bbx.B()) {
				// For a width of 100 and a bce of 0.25, this is 25 plus a constant offset,
				// floored; the rest of the width becomes emptyWidth.
				float filledWidth = Mathf.Floor(width * bce + EW.cgr(36645));
				if (bce > EW.cgr(36649)) {
					// Above the threshold, the filled width is raised to at least E so that a
					// small fraction still shows.
					filledWidth = Mathf.Max(E, filledWidth);
				}
				float emptyWidth = width - filledWidth;
				float height = J();
				float left = Mathf.Floor(position.x - width / EW.cgr(36653));
				float bottom = Mathf.Floor(position.y - height);
				float right = left + width;
				float top = bottom + height;
				// A part with no width keeps its old rectangle, and its F is set to a constant
				// instead.
				if (filledWidth > EW.cgr(36657)) {
					bca.G(left, bottom, left + filledWidth, top);
					bca.set_F(bcc * bcd);
				}
				else {
					bca.set_F(EW.cgr(36661));
				}
				if (emptyWidth > EW.cgr(36665)) {
					bbz.G(left + filledWidth + EW.cgr(36669), bottom, right, top);
					bbz.set_F(bcb * bcd);
				}
				else {
					bbz.set_F(EW.cgr(36673));
				}
			}
			else {
				bca.set_F(EW.cgr(36677));
				bbz.set_F(EW.cgr(36681));
			}
		}

		public virtual void B(float elapsed) {
			if (!C()) {
				return;
			}
			if (bbx.B()) {
				// This is the same split as in A, but it is rounded and uses the owner's Value as
				// the full width.
				float filledWidth = Mathf.Round(bbx.Value * bce);
				if (bce > EW.cgr(36685)) {
					filledWidth = Mathf.Max(E, filledWidth);
				}
				float emptyWidth = bbx.Value - filledWidth;
				float height = J();
				float left;
				float bottom;
				float right;
				float top;
				Vector3 position = bbx.ScreenPosition;
				left = Mathf.Floor(position.x - bbx.Value / EW.cgr(36689));
				bottom = Mathf.Floor(bbx.ScreenPosition.y - height);
				right = left + bbx.Value;
				top = bottom + height;
				if (filledWidth > EW.cgr(36693)) {
					bca.G(left, bottom, left + filledWidth, top);
					bca.set_F(bcc * bcd);
				}
				else {
					bca.set_F(EW.cgr(36697));
				}
				if (emptyWidth > EW.cgr(36701)) {
					bbz.G(left + filledWidth + EW.cgr(36705), bottom, right, top);
					bbz.set_F(bcb * bcd);
				}
				else {
					bbz.set_F(EW.cgr(36709));
				}
				// Sets the owner's B point to its screen position offset on y by the bar height
				// plus bbx.C().
				bbx.set_B(bbx.ScreenPosition - new Vector3(EW.cgr(36713), J() + bbx.C(), EW.cgr(36717)));
			}
			else {
				bca.set_F(EW.cgr(36721));
				bbz.set_F(EW.cgr(36725));
			}
		}
	}
}
