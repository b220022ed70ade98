namespace GameWorld
{
	using UnityEngine;

	/// <summary>
	/// A world object placed by its GameObject: Position is the transform's position.
	/// </summary>
	public class MovableObject : WorldObject
	{
		public Vector3 Position
		{
			get { return this.GameObject.transform.position; }
			set { this.GameObject.transform.position = value; }
		}
	}
}
