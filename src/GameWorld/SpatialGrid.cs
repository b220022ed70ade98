namespace GameWorld
{
	using System.Collections.Generic;
	using UnityEngine;

	/// <summary>
	/// Buckets items by the cell under their x and y. Each bound is divided by the cell size and
	/// rounded to a cell index, both ends included: minX -50, maxX 50 and cellSize 10 give 11
	/// columns. Items outside the bounds go to the nearest edge cell. An item stays in the cell it
	/// was added to until it is removed.
	/// </summary>
	public sealed class SpatialGrid<T> where T : MovableObject
	{
		protected float cellSize;

		protected int minColumn;

		protected int minRow;

		protected int columns;

		protected int rows;

		protected LinkedList<T>[] cells;

		protected Dictionary<T, LinkedListNode<T>> nodes = new Dictionary<T, LinkedListNode<T>>();

		public SpatialGrid(float minX, float maxX, float minY, float maxY, float cellSize)
		{
			this.cellSize = cellSize;
			this.minColumn = Mathf.RoundToInt(minX / cellSize);
			this.minRow = Mathf.RoundToInt(minY / cellSize);
			this.columns = Mathf.RoundToInt(maxX / cellSize) - this.minColumn + 1;
			this.rows = Mathf.RoundToInt(maxY / cellSize) - this.minRow + 1;
			this.cells = new LinkedList<T>[this.columns * this.rows];
			for (int i = 0; i < this.cells.Length; i++)
			{
				this.cells[i] = new LinkedList<T>();
			}
		}

		/// <summary>
		/// Adding an item twice throws ArgumentException.
		/// </summary>
		public void Add(T item)
		{
			Vector3 position = item.Position;
			int column = Mathf.Clamp(Mathf.RoundToInt(position.x / this.cellSize) - this.minColumn, 0, this.columns - 1);
			int row = Mathf.Clamp(Mathf.RoundToInt(position.y / this.cellSize) - this.minRow, 0, this.rows - 1);
			this.nodes.Add(item, this.cells[row * this.columns + column].AddLast(item));
		}

		/// <summary>
		/// Removing an item that is not in the grid throws KeyNotFoundException.
		/// </summary>
		public void Remove(T item)
		{
			LinkedListNode<T> node = this.nodes[item];
			node.List.Remove(node);
			this.nodes.Remove(item);
		}
	}
}
