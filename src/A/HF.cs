using UnityEngine;

namespace A
{
	/// <summary>
	/// The info panel of a level object's HUD (BattleHud.InfoPanel): it follows its owner's place
	/// on the screen each frame.
	/// </summary>
	public sealed class HF
	{
		protected YE owner;
		protected Vector3 position;

		public HF(YE owner)
		{
			this.owner = owner;
		}

		public void A(float deltaTime)
		{
			if (this.owner.IsVisible())
			{
				this.position = this.owner.ScreenPosition;
			}
		}
	}
}
