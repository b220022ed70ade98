namespace GameWorld
{
	using UnityEngine;

	/// <summary>
	/// A building or building place in the world, as LevelObjectManager spawns it: its type, side
	/// and radius come from the prefab's LevelObjData, Nodes holds its nodes in the manager's lists.
	/// </summary>
	public sealed class LevelObject : MovableObject
	{
		public ELevelObj LevelObj { get; set; }

		public ESide Side { get; set; }

		public float Radius { get; set; }

		public bool Destructable { get; set; }

		public object Stats { get; set; }

		public UpgradableBehaviour Behaviour { get; set; }

		public LevelObjectController Controller { get; set; }

		public bool Enabled { get; set; }

		public float Energy { get; set; }

		public Color Color { get; set; }

		public int Counter { get; set; }

		/// <summary>
		/// Set by LevelObjectManager.UpdateWeights, read by PickWeighted; 0..1 across one side.
		/// </summary>
		public float Weight { get; set; }

		private LevelObjectManager.ObjectNodes nodes = new LevelObjectManager.ObjectNodes();

		public LevelObjectManager.ObjectNodes Nodes
		{
			get { return this.nodes; }
		}
	}
}
