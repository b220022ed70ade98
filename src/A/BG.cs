using UnityEngine;

namespace A
{
	/// <summary>
	/// A battle marker on the campaign path: a button over the marker picture whose id is the
	/// marker's index on the path, which CampaignMap's marker handler reads. Won battles and the
	/// open ones differ in colour (VL.KL.IL.A and B); nothing in the code picks another picture
	/// from the array, so every marker shows its first one.
	/// </summary>
	public sealed class BG
	{
		protected TB marker;

		protected WD button;

		protected Vector2 position;

		protected Color color;

		public BG(AC world, Game game, FF buttons, AudioClip sound, int index, FastTexture[] textures, Vector2 position, bool won, int layer)
		{
			this.position = position;
			this.color = won ? TS.SS.VL.KL.IL.A : TS.SS.VL.KL.IL.B;
			this.marker = world.get_A().A();
			this.marker.Texture = textures[0];
			this.marker.UpdateSizeCentered();
			this.marker.Order = layer;
			this.button = XD.A(this.marker);
			this.button.Id = index;
			this.button.set_A(sound);
			buttons.A(this.button);
		}

		/// <summary>
		/// Places the marker at its path position times the zoom plus the scroll offset.
		/// </summary>
		public void A(Vector2 offset, float zoom)
		{
			this.button.cih(this.position * zoom + offset);
			this.button.set_C(zoom);
			this.button.C();
		}

		/// <summary>
		/// The path's tint (dimmed while a panel is open) is applied over the marker's colour.
		/// </summary>
		public void A(float delta, float zoom, Color tint)
		{
			this.marker.Color = this.color * tint;
		}
	}
}
