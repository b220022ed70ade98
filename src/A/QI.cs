/*
 * Divides a rectangle of game space into square cells and hands out lazy queries over it. The
 * constructor turns each bound into a cell index by dividing it by the cell size and rounding. It
 * then sizes one flat array of scene-object slots as columns times rows. A builds a PI that
 * carries the position and this grid, and PI serves as both the sequence and its own enumerator.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using static A.TS.SS.QS.ER;
using static A.TS.SS.VP.LP;

namespace A
{
	/// ## Spatial partitioning of game objects
	/// <summary>
	/// 	Spatial partitioning of game objects.
	/// </summary>
	public sealed partial class QI<T0>
		where T0 : SceneObject
		{
			protected float bde;
			protected float bdf;
			protected float bdg;
			protected float D;
			protected float E;
			/// <summary>
			/// bdh to bdk are the x and y bounds as rounded cell indices, so minX -12 and maxX 20
			/// with cell size 4 give bdh -3 and bdi 5.
			/// </summary>
			protected int bdh;
			protected int bdi;
			/// <summary>
			/// bdl is the number of cells per row, and it is used again to size bdm.
			/// </summary>
			protected int bdj;
			protected int bdk;
			protected int bdl;
			protected SceneObject[] bdm;

			public QI(float minX, float maxX, float minY, float maxY, float cellSize)
			{
				this.bde = cellSize;
				this.bdf = minX;
				this.bdg = maxX;
				this.D = minY;
				this.E = maxY;
				this.bdh = Mathf.RoundToInt(this.bdf / this.bde);
				this.bdi = Mathf.RoundToInt(this.bdg / this.bde);
				this.bdj = Mathf.RoundToInt(this.D / this.bde);
				this.bdk = Mathf.RoundToInt(this.E / this.bde);
				this.bdl = this.bdi - this.bdh + EW.A(37309);
				int cellCount = this.bdl * (this.bdk - this.bdj + EW.A(37313));
				// The array holds one slot per cell for the whole rectangle, and every slot starts
				// null.
				this.bdm = new SceneObject[cellCount];
			}

			/// <param name="position">coordinates in game space</param>
			[DebuggerHidden]
			public IEnumerable<T0> A(Vector3 position)
			{
				// Nothing is read from the grid here. The query keeps the position twice, in A and
				// in ceq, and its state H starts at an EW.A value that GetEnumerator tests.
				QI<T0>.PI query = (new QI<T0>.PI());
				query.A = position;
				query.ceq = position;
				query.cer = (this);
				query.H = EW.A(37305);
				return query;
			}

			public sealed class OI
			{
				public int A;
				public SceneObject bdn;
				public SceneObject B;
				public OI()
				{
				}
			}

			private sealed partial class PI : System.Collections.IEnumerator, System.IDisposable, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<T0>, System.Collections.Generic.IEnumerator<T0>
			{
				internal UnityEngine.Vector3 A;
				internal int cek;
				internal int B;
				internal int cel;
				internal int cem;
				internal int E;
				internal int F;
				internal System.Collections.Generic.LinkedList<T0> cen;
				internal int G;
				internal SceneObject ceo;
				internal int H;
				internal T0 cep;
				internal UnityEngine.Vector3 ceq;
				internal QI<T0> cer;
				public PI()
				{
				}

				T0 System.Collections.Generic.IEnumerator<T0>.Current
				{
					[System.Diagnostics.DebuggerHiddenAttribute]
					get
					{
						return this.cep;
					}
				}

				object System.Collections.IEnumerator.Current
				{
					[System.Diagnostics.DebuggerHiddenAttribute]
					get
					{
						return this.cep;
					}
				}

				[System.Diagnostics.DebuggerHiddenAttribute]
				System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
				{
					return ((System.Collections.Generic.IEnumerable<T0>)this).GetEnumerator();
				}

				[System.Diagnostics.DebuggerHiddenAttribute]
				System.Collections.Generic.IEnumerator<T0> System.Collections.Generic.IEnumerable<T0>.GetEnumerator()
				{
					// This atomically moves H from one state to another. Only the caller that wins
					// the swap gets this object itself, so a sequence enumerated twice, or from
					// two threads, never shares one enumerator.
					if (System.Threading.Interlocked.CompareExchange(ref this.H, EW.A(60802), EW.A(60806)) == EW.A(60810))
					{
						return (this);
					}
					// Every later enumeration gets a fresh PI that starts from ceq, the untouched
					// copy of the query position.
					QI<T0>.PI copy = new QI<T0>.PI();
					copy.cer = (cer);
					copy.A = (ceq);
					return copy;
				}

				[System.Diagnostics.DebuggerHiddenAttribute]
				public void Dispose()
				{
					this.H = EW.A(60858);
				}

				[System.Diagnostics.DebuggerHiddenAttribute]
				public void Reset()
				{
					// Rewinding is not supported, so enumerate again through GetEnumerator
					// instead.
					throw new System.NotSupportedException();
				}
			}
		}
}
