/*
 * Keeps the targeting state for a battle: two per-side lists of map objects, plus a list of
 * selected entries that each pair an object with a marker effect. CanSelectWarrior and
 * CanSelectBuilding apply the battle's targeting flags to decide what may be picked. SetSelection
 * and SetWarriorSelection keep each list's node on the object itself, so removal needs no search.
 * Update moves, pulses and tints every marker each frame. ZI drives one sprite quad whose height
 * is eased by a timer. Both classes need Init before any other call, because Init sets the fields
 * the other methods use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EffectConst = A.TS.SS.VP.UM.RM;
using SpeedConst = A.TS.SS.QS.JS.IS;
using Object = UnityEngine.Object;
using MapObject = A.SceneObject;
using Warrior = A.YB;
using Building = A.W;
using TimeCounter = A.US;
using TexturePool = GameWorld.World;
using QuadPass = A.TB;
using EW = A.EW;
public sealed class YI
{
	protected Battle Game;
	protected LinkedList<XI> SelectedWarriors = new LinkedList<XI>();

	public LinkedList<MapObject> mWarriorsRed = new LinkedList<MapObject>();

	public LinkedList<MapObject> mWarriorsBlue = new LinkedList<MapObject>();

	public void Init(Battle oLogic)
	{
		Game = oLogic;
	}

	public int GetWarriorsNum(ESide side)
	{
		// Only ESide.Order maps to the red list; every other side value counts the blue list.
		LinkedList<MapObject> list = ((side == ESide.Order) ? mWarriorsRed : mWarriorsBlue);
		return list.Count;
	}

	public bool AnyWarriors(ESide side)
	{
		return GetWarriorsNum(side) > 0;
	}

	public bool IsSelected(MapObject oWarrior)
	{
		foreach (XI selectedWarrior in SelectedWarriors)
		{
			if (selectedWarrior.MapObject == oWarrior)
			{
				return true;
			}
		}
		return false;
	}

	public bool CanSelectWarrior(Warrior oWarrior)
	{
		if (!Game.TargetingEnabled)
		{
			return false;
		}
		// The null checks come before any member access, so a missing warrior or missing data
		// returns false instead of throwing.
		if (oWarrior == null)
		{
			return false;
		}
		if (oWarrior.Data == null)
		{
			return false;
		}
		if (oWarrior.Race == ERace.None)
		{
			return false;
		}
		if ((int)oWarrior.Warrior != EW.A(38025) && (int)oWarrior.Warrior != EW.A(38029))
		{
			return false;
		}
		if (!oWarrior.IsAlive)
		{
			return false;
		}
		// A zero SelectingThisBuildingPos means no position limit; otherwise only a warrior
		// standing exactly on that position passes.
		if (Game.SelectingThisBuildingPos != Vector3.zero && oWarrior.Position != Game.SelectingThisBuildingPos)
		{
			return false;
		}
		// When this flag is on, every warrior is refused; only orc buildings can pass
		// CanSelectBuilding.
		if (Game.SelectingOnlyOrcsEnabled)
		{
			return false;
		}
		return true;
	}

	public bool CanSelectBuilding(Building oBuilding)
	{
		if (!Game.TargetingEnabled)
		{
			return false;
		}
		if (oBuilding == null)
		{
			return false;
		}
		if (oBuilding.Size <= 1)
		{
			return false;
		}
		if (!oBuilding.Alive)
		{
			return false;
		}
		if ((int)oBuilding.ObjectType != EW.A(38073) && (int)oBuilding.ObjectType != EW.A(38077))
		{
			return false;
		}
		// While a building position is being targeted, no building is selectable.
		if (Game.SelectingThisBuildingPos != Vector3.zero)
		{
			return false;
		}
		if (Game.SelectingOnlyOrcsEnabled && oBuilding.Race != ERace.Orc)
		{
			return false;
		}
		// A nonzero warrior position limits buildings to those within the EW.cgr(38097) distance
		// of it.
		if (Game.SelectingThisWarriorPos != Vector3.zero && (oBuilding.Position - Game.SelectingThisWarriorPos).magnitude > EW.cgr(38097))
		{
			return false;
		}
		return true;
	}

	public bool CanSelect(MapObject oMapObject)
	{
		// Anything that is not a Warrior is cast with as; a non-Building becomes null and is
		// refused by CanSelectBuilding.
		if (!(oMapObject is Warrior))
		{
			return CanSelectBuilding(oMapObject as Building);
		}
		return CanSelectWarrior(oMapObject as Warrior);
	}

	public void SetSelection(MapObject oMapObject, bool bSelect)
	{
		if (bSelect)
		{
			// A non-null UpdateNode means the object is already selected, so selecting it twice
			// adds no second marker and plays no second sound.
			if (oMapObject.UpdateNode == null)
			{
				XI value = new XI
				{
					MapObject = oMapObject,
					Effect = Game.Game.World.A.A(Game.m_prfbTargetBuilding)
				};
				value.Effect.Position = new Vector3(oMapObject.Position.x, oMapObject.Position.y, EffectConst.B);
				value.Effect.Scale = oMapObject.Scale * EffectConst.A;
				oMapObject.UpdateNode = SelectedWarriors.AddLast(value);
				Game.Game.SoundPlayer.PlayOneShot(Game.m_sndSelected);
			}
		}
		else if (oMapObject.UpdateNode != null)
		{
			// The marker is handed back to the world before the node is unlinked and cleared,
			// while the node still gives access to it.
			XI value2 = oMapObject.UpdateNode.Value;
			Game.Game.World.A.A(value2.Effect);
			SelectedWarriors.Remove(oMapObject.UpdateNode);
			oMapObject.UpdateNode = null;
		}
	}

	public void SetWarriorSelection(MapObject oWarrior, ESide side, bool bSelect)
	{
		LinkedList<MapObject> linkedList = ((side == ESide.Order) ? mWarriorsRed : mWarriorsBlue);
		bool flag = oWarrior.SideNode != null;
		if (flag && !bSelect)
		{
			linkedList.Remove(oWarrior.SideNode);
			oWarrior.SideNode = null;
		}
		else if (!flag && bSelect && CanSelect(oWarrior))
		{
			oWarrior.SideNode = linkedList.AddLast(oWarrior);
		}
	}

	public void Update(float fElapsed)
	{
		// All markers share one tint: grey at 0.7 when the world's B flag is set, otherwise full
		// white.
		float num = (Game.Game.World.A.get_B() ? 0.7f : 1f);
		Color color = new Color(num, num, num);
		foreach (XI selectedWarrior in SelectedWarriors)
		{
			selectedWarrior.MapObject.Timer += fElapsed * EffectConst.C;
			// 12.566372 is 4π, so the argument is 16π times Timer; the sine repeats every 0.125
			// Timer units and swings the scale factor around 2.75 by plus or minus D.
			float z = 2.75f + Mathf.Sin(selectedWarrior.MapObject.Timer * 12.566372f * 4f) * EffectConst.D;
			selectedWarrior.Effect.Position = new Vector3(selectedWarrior.MapObject.Position.x, selectedWarrior.MapObject.Position.y, EffectConst.B);
			selectedWarrior.Effect.Scale = selectedWarrior.MapObject.Scale * EffectConst.A * z;
			MapObject builder = selectedWarrior.Effect;
			builder.Offset += fElapsed * EffectConst.E;
			selectedWarrior.Effect.Color = color;
		}
	}

	/// <summary>
	/// The targeting lists and calls under the names Battle and the battle files use: bet and beu
	/// are the Order and Chaos lists, A(side) counts one, B(o) is CanSelect, A(o) IsSelected,
	/// A(o, b) SetSelection, A(o, side, b) SetWarriorSelection and A(dt) Update.
	/// </summary>
	public LinkedList<MapObject> bet { get { return mWarriorsRed; } }
	public LinkedList<MapObject> beu { get { return mWarriorsBlue; } }
	public int A(ESide side) { return GetWarriorsNum(side); }
	public bool B(MapObject oMapObject) { return CanSelect(oMapObject); }
	public bool A(MapObject oWarrior) { return IsSelected(oWarrior); }
	public void A(MapObject oMapObject, bool bSelect) { SetSelection(oMapObject, bSelect); }
	public void A(MapObject oWarrior, ESide side, bool bSelect) { SetWarriorSelection(oWarrior, side, bSelect); }
	public void A(float fElapsed) { Update(fElapsed); }

	public sealed class XI
	{
		protected MapObject mMapObject;

		protected MapObject mEffect;

		protected TimeCounter mTimer = new TimeCounter();

		public MapObject MapObject
		{
			get
			{
				return mMapObject;
			}
			set
			{
				mMapObject = value;
			}
		}

		public MapObject Effect
		{
			get
			{
				return mEffect;
			}
			set
			{
				mEffect = value;
			}
		}

		public TimeCounter Timer
		{
			get
			{
				return mTimer;
			}
			set
			{
				mTimer = value;
			}
		}
	}
}
public sealed class ZI
{
	protected QuadPass Quad;

	protected TimeCounter Time;

	protected float mScale;

	public QuadPass Pass => Quad;

	public float Scale
	{
		get
		{
			return mScale;
		}
		set
		{
			mScale = value;
		}
	}

	public void Reset()
	{
		// Time exists only after Init, so calling Reset first throws a NullReferenceException.
		Time.set_A(0.5f);
	}

	public void Init(TexturePool oTexturePool, FastTexture oTexture)
	{
		Time = new TimeCounter();
		Quad = oTexturePool.A.CreateSprite();
		Quad.Texture = oTexture;
		Quad.C();
		Quad.Depth = EW.A(38137);
		Quad.Width = (float)(Stage.ScreenWidth / 14); Quad.Height = Quad.Height / 100f;
		mScale = SpeedConst.A;
	}

	public void Update(float fElapsed)
	{
		// The animation runs only while cna() returns false; after that the quad keeps its last
		// height.
		if (!Time.cna())
		{
			Time.cne(fElapsed, mScale);
			// This is a quadratic in Time.Value: at 0 it gives 1.3 − 0.45·2.2222 = 0.3, and at
			// 0.45 it gives 1.3, which Mathf.Lerp clamps to 1, reaching num3.
			float num = 1.3f - (0.45f - Time.Value) * (2.2222223f - Time.Value);
			float num2 = (0f - Quad.Height) / 200f - 0.3f * Stage.FixY;
			float num3 = Quad.Height / 200f;
			float value = Mathf.Lerp(num2, num3, num);
			Quad.Width = (float)(Stage.ScreenWidth / 14); Quad.Height = value;
		}
	}
}
