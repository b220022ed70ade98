namespace A
{
	/// <summary>
	/// A warrior of the battle under the names the battle files call: B is its controller,
	/// set_B(WB) its highlight, F a flag that keeps it out of spell and range checks.
	/// </summary>
	public sealed class YB : WarriorModel
	{
		public bool F;

		/// <summary>
		/// The highlight of a warrior, numbered as WarriorModel.HighlightMode.
		/// </summary>
		public enum WB
		{
			Unlearned,
			PreviousHp,
			CurrentHp,
			Normal,
		}

		public new OJ B
		{
			get { return jm; }
			set { jm = value; }
		}

		public void set_B(WB highlight)
		{
			Highlight = (WarriorModel.HighlightMode)highlight;
		}

		/// <summary>
		/// Active under the name the battle files set it by.
		/// </summary>
		public void set_B(bool active)
		{
			Active = active;
		}

		public bool get_F()
		{
			return F;
		}

		/// <summary>
		/// The spells' looks (Spell.A/B): C invisibility (the shadow look), B and D stone skin (the
		/// tertiary texture; the secondary one is the zombie's), G berserker (the highlight
		/// colour), H sprint (the outline).
		/// </summary>
		public void set_C(bool invisible)
		{
			IsShadow = invisible;
		}

		public void set_B(UnityEngine.Texture2D texture)
		{
			TertiaryTexture = texture;
		}

		public void set_D(bool stoneSkin)
		{
			UseTertiaryTexture = stoneSkin;
		}

		public void set_G(bool berserk)
		{
			UseHighlightColour = berserk;
		}

		public void set_H(bool sprint)
		{
			Outline = sprint;
		}

		/// <summary>
		/// Alive while its health is above zero, as the selection (et.cs) reads it.
		/// </summary>
		public bool IsAlive
		{
			get { return C > 0f; }
		}
	}
}
