using System.Collections.Generic;
using UnityEngine;

namespace A
{
	/// <summary>
	/// Filing of objects in the grid. Each cell of bdm holds the first object of a chain; an
	/// object's OI keeps its cell (A) and its neighbours in the chain (bdn before it, B after it).
	/// </summary>
	public sealed partial class QI<T0>
		where T0 : SceneObject
	{
		private Dictionary<SceneObject, QI<T0>.OI> records = new Dictionary<SceneObject, QI<T0>.OI>();

		/// <summary>
		/// Files an object in the cell of its position.
		/// </summary>
		public void B(T0 item)
		{
			QI<T0>.OI record = new QI<T0>.OI();
			this.records[item] = record;
			this.Link(item, record, this.CellOf(item.Position));
		}

		/// <summary>
		/// Takes an object out of the grid.
		/// </summary>
		public void C(T0 item)
		{
			QI<T0>.OI record = this.records[item];
			this.Unlink(record, item);
			this.records.Remove(item);
		}

		/// <summary>
		/// Moves an object to the cell of its current position.
		/// </summary>
		public void A(T0 item)
		{
			QI<T0>.OI record = this.records[item];
			int cell = this.CellOf(item.Position);
			if (record.A != cell)
			{
				this.Unlink(record, item);
				this.Link(item, record, cell);
			}
		}

		private void Link(SceneObject item, QI<T0>.OI record, int cell)
		{
			record.A = cell;
			record.bdn = null;
			record.B = this.bdm[cell];
			if (record.B != null)
			{
				this.records[record.B].bdn = item;
			}
			this.bdm[cell] = item;
		}

		private void Unlink(QI<T0>.OI record, SceneObject item)
		{
			if (record.bdn != null)
			{
				this.records[record.bdn].B = record.B;
			}
			else
			{
				this.bdm[record.A] = record.B;
			}
			if (record.B != null)
			{
				this.records[record.B].bdn = record.bdn;
			}
			record.bdn = null;
			record.B = null;
		}

		/// <summary>
		/// Column of an x coordinate, held inside the grid.
		/// </summary>
		private int ColumnOf(float x)
		{
			return Mathf.Clamp(Mathf.RoundToInt(x / this.bde), this.bdh, this.bdi);
		}

		private int RowOf(float y)
		{
			return Mathf.Clamp(Mathf.RoundToInt(y / this.bde), this.bdj, this.bdk);
		}

		private int CellOf(Vector3 position)
		{
			return (this.RowOf(position.y) - this.bdj) * this.bdl + (this.ColumnOf(position.x) - this.bdh);
		}

		private sealed partial class PI
		{
			/// <summary>
			/// Walks the chains of the three by three cells around the position, row by row
			/// (E is the row offset, F the column offset, G the cell and ceo the object reached).
			/// cel is 0 before the walk, 1 during it and 2 after it.
			/// </summary>
			public bool MoveNext()
			{
				if (this.cel == 2 || this.H == EW.A(60858))
				{
					return false;
				}
				if (this.cel == 0)
				{
					this.cel = 1;
					this.cek = this.cer.ColumnOf(this.A.x);
					this.B = this.cer.RowOf(this.A.y);
					this.E = -1;
					this.F = -2;
					this.ceo = null;
				}
				else if (this.ceo != null)
				{
					this.ceo = this.cer.records[this.ceo].B;
				}
				while (this.ceo == null)
				{
					this.F += 1;
					if (this.F > 1)
					{
						this.F = -1;
						this.E += 1;
					}
					if (this.E > 1)
					{
						this.cel = 2;
						return false;
					}
					int column = this.cek + this.F;
					int row = this.B + this.E;
					if (column < this.cer.bdh || column > this.cer.bdi || row < this.cer.bdj || row > this.cer.bdk)
					{
						continue;
					}
					this.G = (row - this.cer.bdj) * this.cer.bdl + (column - this.cer.bdh);
					this.ceo = this.cer.bdm[this.G];
				}
				this.cep = (T0)this.ceo;
				return true;
			}
		}
	}
}
