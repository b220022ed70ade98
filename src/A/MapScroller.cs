/*
 * Turns stylus and touch input into a clamped scroll offset and a map zoom, and decides which of
 * three button groups a press belongs to. Each Update reads touches, zooms around the pointer by
 * pinch or mouse wheel, then on press either captures a button group, starts a hold on a path
 * button, or drags the map; on release it resets the press state. ApplyInertia then steps the
 * scroll by velocity in fixed time steps. scroll is in design units; Offset scales it to screen
 * units for CampaignPath.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A
{

public sealed class MapScroller
{
	protected CampaignMap map;
	protected Stylus stylus;
	protected US fade;
	/// <summary>
	/// Set between presses; the first pressed frame records pressStart and chooses a group.
	/// </summary>
	protected bool awaitingPress = EW.A(9101) != 0;
	protected bool buttonCaptured;
	protected US holdTimer = new US();
	protected bool holding;
	protected Vector2 pressStart;
	protected Vector2 lastPointer;
	protected Vector2 scroll;
	protected Vector2 velocity = Vector2.zero;
	protected float inertiaTime;
	protected FF firstButtons;
	protected FF pathButtons;
	protected FF secondButtons;
	protected Vector2 backgroundSize = new Vector2(TS.SS.VL.KL.boj.x * Stage.FixX, TS.SS.VL.KL.boj.y
		* Stage.FixY);
	protected List<Vector2> previousTouches = new List<Vector2>(EW.A(9105));
	protected List<Vector2> currentTouches = new List<Vector2>(EW.A(9109));
	public MapScroller(CampaignMap campaignMap, FF first, FF second, FF path, US fadeTimer, Vector2 focus)
	{
		map = campaignMap;
		stylus = map.Game.Stylus;
		firstButtons = first;
		secondButtons = second;
		pathButtons = path;
		fade = fadeTimer;
		// The gap between a point derived from the screen size and the focus node, in design
		// units, applied through ClampScroll so the first scroll is already in range.
		Vector2 centre = new Vector2((Stage.ScreenWidth / EW.A(9113) - focus.x) / Stage.FixX, (Stage.ScreenHeight
			/ EW.A(9117) - focus.y) / Stage.FixY);
		scroll = ClampScroll(scroll, centre, EW.cgr(9121));
	}
	public Vector2 Offset()
	{
		return new Vector2(scroll.x * Stage.FixX, scroll.y * Stage.FixY);
	}
	protected void ReadTouches()
	{
		previousTouches.Clear();
		foreach (var touch in currentTouches)
		{
			previousTouches.Add(touch);
		}
		currentTouches.Clear();
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Lifted fingers are skipped; y is flipped because Unity touch coordinates grow
				// upward.
				currentTouches.Add(new Vector2(touch.position.x, Stage.ScreenHeight - EW.A(8929) - touch.position.y));
			}
		}
	}
	/// <summary>
	/// Adds the shift, then clamps each axis between a lower bound that drops as map size times
	/// zoom grows and a fixed upper bound, so a zoomed-in map can scroll farther.
	/// </summary>
	protected Vector2 ClampScroll(Vector2 position, Vector2 shift, float zoom)
	{
		position.x = Mathf.Clamp(position.x + shift.x, -(TS.SS.VL.KL.boh * zoom) + EW.cgr(8937) + EW.cgr(8941),
			EW.cgr(8945));
		position.y = Mathf.Clamp(position.y + shift.y, -(TS.SS.VL.KL.boi * zoom) + EW.cgr(8949) +
			EW.cgr(8953), EW.cgr(8957));
		return position;
	}
	protected bool IsPressed(FF group)
	{
		Vector2 pointer = new Vector2((float)stylus.get_A(), (float)stylus.get_B());
		return group.A(pointer);
	}
	/// <summary>
	/// Accumulates time and applies velocity in fixed steps of TS.SS.VP.OM.NM.A, carrying any
	/// remainder to the next frame; after each step velocity shrinks by a factor depending on its
	/// own magnitude and on damping chosen by state. Stopped leaves everything untouched.
	/// </summary>
	protected void ApplyInertia(float delta, float zoom, ScrollState state)
	{
		if (state == ScrollState.Stopped)
		{
			return;
		}
		float step = TS.SS.VP.OM.NM.A;
		inertiaTime += delta;
		while (inertiaTime >= step)
		{
			scroll = ClampScroll(scroll, velocity * step, zoom);
			float damping = state != (ScrollState)EW.A(8961) ? EW.cgr(8969) : EW.cgr(8965);
			velocity *= EW.cgr(8973) / (EW.cgr(8977) + velocity.magnitude / damping);
			inertiaTime -= step;
		}
	}
	/// <summary>
	/// Clears the group's flag and calls A and then C on each of its buttons.
	/// </summary>
	protected void Release(FF group)
	{
		group.set_A(EW.A(8981) != 0);
		group.A();
		foreach (WD button in group.get_A())
		{
			button.C();
		}
	}
	protected Vector2 ScreenToMap(Vector2 point, float zoom)
	{
		return (point - Offset()) / zoom;
	}
	protected Vector2 MapToScreen(Vector2 point, float zoom)
	{
		return point * zoom + Offset();
	}
	protected enum ScrollState
	{
		Stopped = 0,
		Touching = 1,
		Gliding = 2
	}

	public void Update(float delta)
	{
		float zoom = map.Zoom;
		Vector2 pointer = new Vector2((float)stylus.get_A(), (float)stylus.get_B());
		float scale = EW.cgr(8985);
		ReadTouches();
		if (map.ZoomEnabled)
		{
			if (currentTouches.Count == EW.A(8989))
			{
				if (previousTouches.Count == EW.A(8993))
				{
					// Pinch scale is the ratio of the finger distance now to the distance last
					// frame.
					float before = (previousTouches[EW.A(8997)] - previousTouches[EW.A(9001)]).magnitude;
					float after = (currentTouches[EW.A(9005)] - currentTouches[EW.A(9009)]).magnitude;
					scale = after / before;
				}
				pointer = (currentTouches[EW.A(9013)] + currentTouches[EW.A(9017)]) / EW.cgr(9021);
			}
			else
			{
				float wheel = Input.GetAxis(DW.A(9354));
				scale = EW.cgr(9025) + wheel * TS.SS.VL.KL.HL.C;
			}
			if (scale != EW.cgr(9029))
			{
				// The map point under the pointer is found before zooming, and scroll is shifted
				// afterwards so that the same point stays under the pointer.
				Vector2 anchor = ScreenToMap(pointer, zoom);
				zoom = Mathf.Clamp(map.Zoom * scale, TS.SS.VL.KL.HL.A, TS.SS.VL.KL.HL.B);
				map.Zoom = zoom;
				Vector2 shift = ScreenToMap(pointer, zoom) - anchor;
				scroll += new Vector2(shift.x / Stage.FixX, shift.y / Stage.FixY) * zoom
					;
			}
		}
		if (stylus.get_B() && fade.cna())
		{
			Vector2 drag = Vector2.zero;
			if (awaitingPress)
			{
				pressStart = pointer;
				awaitingPress = EW.A(9033) != 0;
				// Order sets priority: first group, then second group, then path buttons; the
				// chosen group stays and the others are released.
				if (IsPressed(firstButtons))
				{
					Release(pathButtons);
					Release(secondButtons);
					buttonCaptured = EW.A(9037) != 0;
				}
				else if (IsPressed(secondButtons))
				{
					Release(firstButtons);
					Release(pathButtons);
					buttonCaptured = EW.A(9041) != 0;
				}
				else if (IsPressed(pathButtons))
				{
					Release(firstButtons);
					Release(secondButtons);
					holding = EW.A(9045) != 0;
					holdTimer.set_A(EW.cgr(9049));
				}
			}
			else
			{
				// Drag is counted only while the number of touches is unchanged, so adding or
				// lifting a finger does not jump the map.
				if (previousTouches.Count == currentTouches.Count)
				{
					drag.x = (pointer.x - lastPointer.x) / Stage.FixX;
					drag.y = (pointer.y - lastPointer.y) / Stage.FixY;
				}
				if (holding)
				{
					Vector2 current = pointer;
					Vector2 moved = current - pressStart;
					float tolerance = TS.SS.QS.NQ.A * Stage.FixX;
					// Moving beyond the tolerance cancels the hold and releases the path buttons,
					// turning the press into a drag.
					if (moved.sqrMagnitude > tolerance * tolerance)
					{
						holding = EW.A(9053) != 0;
						Release(pathButtons);
					}
					else
					{
						holdTimer.C(delta, TS.SS.QS.NQ.B);
						// A finished hold captures the press, which stops dragging until release.
						if (holdTimer.B())
						{
							holding = EW.A(9057) != 0;
							buttonCaptured = EW.A(9061) != 0;
						}
					}
				}
			}
			if (!buttonCaptured)
			{
				scroll = ClampScroll(scroll, drag, zoom);
				if (delta > EW.cgr(9065))
				{
					// Blends the old velocity with this frame's drag per second, feeding inertia
					// after release.
					velocity = velocity * EW.cgr(9069) + drag / delta * EW.cgr(9073);
				}
			}
			lastPointer = pointer;
		}
		else
		{
			// Release resets press state, so the next press picks a group again.
			awaitingPress = EW.A(9077) != 0;
			buttonCaptured = EW.A(9081) != 0;
			holding = EW.A(9085) != 0;
		}
		ScrollState state = (ScrollState)EW.A(9089);
		if (stylus.get_B())
		{
			state = (ScrollState)EW.A(9093);
		}
		else if (buttonCaptured || !fade.cna())
		{
			state = (ScrollState)EW.A(9097);
		}
		ApplyInertia(delta, zoom, state);
	}
}

}
