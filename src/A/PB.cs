using UnityEngine;

namespace A
{
	/// <summary>
	/// The battle camera under the names the battle files call. Its camera position stays M's B;
	/// get_B() here is the camera's up vector and get_C() its target.
	/// </summary>
	public sealed class PB : BattleCamera
	{
		/// <summary>
		/// The ground point under a screen point, or null when the ray misses the ground.
		/// </summary>
		public Vector3? C(Vector2 screenPoint)
		{
			return ScreenToGround(screenPoint);
		}

		public void C(float angle, Vector3 pivot)
		{
			Rotate(angle, pivot);
		}

		public void D(Vector3 offset)
		{
			Translate(offset);
		}

		public void B(float factor, Vector3 anchor)
		{
			Zoom(factor, anchor);
		}

		public Vector3 get_B()
		{
			return Up;
		}

		public Vector3 get_C()
		{
			return Target;
		}

		public void set_C(Vector3 target)
		{
			Target = target;
		}
	}
}
