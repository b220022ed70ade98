/*
 * Builds and draws the campaign map's path: node positions with curve handles, one BG per visible
 * node, and trails of TB dot sprites between neighbouring nodes. The constructor derives how many
 * nodes are visible from the side's won-map count, builds them, and gives the starting node to a
 * MapScroller, which owns scrolling and zoom and shares the fade timer and button groups. Each
 * frame Update runs UpdateTint and then Layout, which repositions background, labels, nodes and
 * dots from the scroller offset and map zoom, then updates the hint and refreshes the account
 * label on a timer. UpdateScroll is called separately.
 */
using System.Collections.Generic;
using UnityEngine;

namespace A
{

public sealed class CampaignPath
{
	protected CampaignMap map;
	protected bool showHint;
	protected OF hint;
	protected OF secondHint;
	/// <summary>
	/// Polled in Update; each time its cnb reports true, RefreshAccountLabel runs again.
	/// </summary>
	protected US accountRefreshTimer = new US();
	protected FF buttons;
	protected Color tint = Color.white;
	/// <summary>
	/// Shared with MapScroller, which only lets a press drag the map while fade.cna() holds;
	/// UpdateTint moves it one way or the other depending on dimmed and derives the tint from it.
	/// </summary>
	protected US fade = new US(EW.cgr(8797));
	protected bool dimmed;
	protected TB background;
	/// <summary>
	/// Holds every node for the current side, in design units until BuildNodes scales them by
	/// Stage.FixX and Stage.FixY; read from the start or the end depending on side.
	/// </summary>
	protected List<Vector2> nodePositions = new List<Vector2>();
	protected List<BG> nodes;
	/// <summary>
	/// Parallel to trailPositions: trails[i] holds the dot sprites of one segment, and
	/// trailPositions[i] holds their unzoomed positions in the same order.
	/// </summary>
	protected List<List<TB>> trails = new List<List<TB>>();
	protected List<List<Vector2>> trailPositions = new List<List<Vector2>>();
	/// <summary>
	/// Has one entry fewer than nodePositions, because the last node is added without handles;
	/// curveHandles[k] shapes the segment that starts at node k.
	/// </summary>
	protected List<CurveHandles> curveHandles = new List<CurveHandles>();
	/// <summary>
	/// Layout multiplies this by zoom and adds the scroll offset to place the background.
	/// </summary>
	protected Vector2 backgroundSize = new Vector2(TS.SS.VL.KL.boj.x * Stage.FixX, TS.SS.VL.KL.boj.y
		* Stage.FixY);
	protected int visibleNodeCount;
	protected int wonMapCount;
	protected MapScroller scroller;
	protected TextLabel teamLabel;
	protected TextLabel accountLabel;
	public CampaignPath(CampaignMap campaignMap, FF firstButtons, FF secondButtons, FastFont hintFrame, FastTexture hintArrow, AudioClip nodeSound, FastTexture
		backgroundTexture, FastTexture[] textures, int layer)
	{
		map = campaignMap;
		SharedState shared = campaignMap.Game.SharedState;
		// Each side keeps its own won-map counter in the shared state.
		wonMapCount = (int)shared.Side != EW.A(8801) ? shared.WonChaosMaps : shared.WonOrderMaps;
		int mapCount = (int)shared.Side != EW.A(8805) ? TS.SS.VL.KL.C : TS.SS.VL.KL.C + EW.A(8809);
		// Won maps plus a constant, capped at the side's map count so a side that has won
		// everything never asks for more nodes than exist.
		visibleNodeCount = System.Math.Min(wonMapCount + EW.A(8813), mapCount);
		buttons = new FF(campaignMap.Game.Stylus, campaignMap.Game.SoundPlayer);
		buttons.add_A(new System.EventHandler(OnButtonsChanged));
		// Must run after visibleNodeCount and wonMapCount are set, and before startIndex below,
		// because it fills nodePositions.
		BuildNodes(campaignMap.Game, textures, nodeSound, layer + EW.A(8817));
		campaignMap.E += new System.EventHandler(buttons.A);
		// Picks the node the scroller first focuses on, counted from the end of nodePositions for
		// one side and from the start for the other, matching the direction BuildNodes walks.
		int startIndex = (int)shared.Side != EW.A(8821) ? nodePositions.Count - visibleNodeCount : visibleNodeCount - EW.A(8825);
		Vector2 focus = nodePositions[startIndex];
		// The scroller receives all three button groups and the same fade timer, so dimming here
		// also blocks dragging there.
		scroller = new MapScroller(campaignMap, firstButtons, secondButtons, buttons, fade, focus);
		background = campaignMap.Game.World.get_A().A();
		background.set_B(backgroundTexture);
		background.set_B(TS.SS.VL.KL.boh * Stage.FixX);
		background.set_C(TS.SS.VL.KL.boi * Stage.FixY);
		background.set_C(layer);
		// Caption text is a localized string followed by TS.SS.A.
		teamLabel = campaignMap.Game.World.get_A().A();
		teamLabel.set_B(campaignMap.FontSmall);
		teamLabel.set_B(campaignMap.m_texFontSmall);
		((L)teamLabel).set_B(TS.SS.QS.ER.JB);
		teamLabel.set_C(layer + EW.A(8829));
		teamLabel.set_B(string.Concat(shared.Texts.A(DW.A(9305)), DW.A(8547), TS.SS.A));
		teamLabel.G();
		teamLabel.set_D(EW.cgr(8833));
		teamLabel.set_F(EW.cgr(8837));
		teamLabel.set_E(EW.cgr(8841));
		accountLabel = campaignMap.Game.World.get_A().A();
		accountLabel.set_B(campaignMap.FontSmall);
		accountLabel.set_B(campaignMap.m_texFontSmall);
		((L)accountLabel).set_B(TS.SS.QS.ER.JB);
		accountLabel.set_C(layer + EW.A(8845));
		accountLabel.set_D(EW.cgr(8849));
		accountLabel.set_F(EW.cgr(8853));
		accountLabel.set_E(EW.cgr(8857));
		// Fills the label now; Update repeats this whenever the timer fires.
		RefreshAccountLabel();
		// Only one hint is shown, chosen by side and either the won count or the ShowTryChaosMap
		// flag.
		if ((int)shared.Side == EW.A(8861) && wonMapCount == EW.A(8865))
		{
			ShowHint(textures[EW.A(8869)], hintFrame, hintArrow, layer, shared.Side, shared.Texts.A(DW.A(9320)));
		}
		else if ((int)shared.Side == EW.A(8873) && shared.ShowTryChaosMap)
		{
			ShowHint(textures[EW.A(8877)], hintFrame, hintArrow, layer, shared.Side, shared.Texts.A(DW.A(9335)));
		}
	}

	public FF Buttons
	{
		get
		{
			return buttons;
		}
	}

	public bool Dimmed
	{
		get
		{
			return dimmed;
		}

		set
		{
			dimmed = value;
			// Forwards the dimmed state to the button group as a flag.
			buttons.set_B((dimmed ? 1 : 0) == EW.A(8089));
		}
	}

	/// <summary>
	/// Creates a new OF hint anchored on the first or last node, depending on side, and runs its
	/// update once so it is placed before the next Update; any earlier hint is replaced.
	/// </summary>
	public void ShowHint(FastTexture icon, FastFont frame, FastTexture arrow, int layer, ESide side, string text)
	{
		showHint = EW.A(8093) != 0;
		hint = new OF(map, icon, frame, arrow, text, layer + EW.A(8097));
		int index = (int)side != EW.A(8101) ? nodePositions.Count - EW.A(8109) : EW.A(8105);
		Vector2 position = nodePositions[index];
		hint.A(position);
		hint.B(EW.cgr(8113), scroller.Offset(), map.Zoom);
	}

	/// <summary>
	/// Builds a caption plus the player ID, or fallback text when the ID is not longer than a
	/// minimum length; the label and AndroidWrappers.F are touched only when the text differs from
	/// what is shown, so frequent timer calls cost little.
	/// </summary>
	public void RefreshAccountLabel()
	{
		string playerId = map.Game.SharedState.PlayerID;
		string text = string.Concat(map.Game.SharedState.Texts.A(DW.A(9277)), DW.A(8547), (playerId.Length > EW.A(8117))
			? playerId : DW.A(9298));
		if (accountLabel.get_B() != text)
		{
			accountLabel.set_B(text);
			accountLabel.G();
			Game.AndroidWrappers.F(playerId);
		}
	}

	public void HideHint()
	{
		// Only clears the flag; the hint object stays, and Update hides it from then on.
		showHint = EW.A(8121) != 0;
	}

	protected void OnButtonsChanged(object sender, System.EventArgs e)
	{
		buttons.A();
	}

	/// <summary>
	/// Places dots at fixed arc-length spacing, starting one spacing in and stopping before the
	/// end, so neither endpoint gets a dot. Example: segment length 100 and spacing 30 give dots at
	/// 30, 60 and 90; a segment no longer than the spacing gives an empty list.
	/// </summary>
	public List<TB> CreateTrail(AC world, FastTexture texture, PathSegment segment, bool won, int layer)
	{
		List<TB> dots = new List<TB>();
		float spacing = TS.SS.VL.KL.JL.bon * Stage.FixNoStretch;
		float distance = spacing;
		while (distance < segment.Length)
		{
			TB dot = world.get_A().A();
			dot.set_B(texture);
			dot.C();
			dot.set_C(layer);
			((L)dot).set_B(segment.PointAt(distance));
			dot.set_F(EW.cgr(8125));
			dots.Add(dot);
			distance += spacing;
		}
		return dots;
	}

	/// <summary>
	/// Fills nodePositions and curveHandles in design units, scales the nodes to the screen, then
	/// creates one BG per visible node, walking forward or from the end depending on side, plus a
	/// trail for every node past the first few. Finally caches each dot's position for Layout.
	/// </summary>
	public void BuildNodes(Game game, FastTexture[] textures, AudioClip nodeSound, int layer)
	{
		AC world = game.World;
		// The leading nodes differ by side: one side gets three, the other two; the rest are
		// shared.
		if ((int)game.SharedState.Side == EW.A(8129))
		{
			nodePositions.Add(new Vector2(EW.cgr(8133), EW.cgr(8137)));
			curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8141), EW.cgr(8145)), new Vector2(EW.cgr(8149), EW.cgr(8153))));
			nodePositions.Add(new Vector2(EW.cgr(8157), EW.cgr(8161)));
			curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8165), EW.cgr(8169)), new Vector2(EW.cgr(8173), EW.cgr(8177))));
			nodePositions.Add(new Vector2(EW.cgr(8181), EW.cgr(8185)));
			curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8189), EW.cgr(8193)), new Vector2(EW.cgr(8197), EW.cgr(8201))));
		}
		else
		{
			nodePositions.Add(new Vector2(EW.cgr(8205), EW.cgr(8209)));
			curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8213), EW.cgr(8217)), new Vector2(EW.cgr(8221), EW.cgr(8225))));
			nodePositions.Add(new Vector2(EW.cgr(8229), EW.cgr(8233)));
			curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8237), EW.cgr(8241)), new Vector2(EW.cgr(8245), EW.cgr(8249))));
		}
		nodePositions.Add(new Vector2(EW.cgr(8253), EW.cgr(8257)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8261), EW.cgr(8265)), new Vector2(EW.cgr(8269), EW.cgr(8273))));
		nodePositions.Add(new Vector2(EW.cgr(8277), EW.cgr(8281)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8285), EW.cgr(8289)), new Vector2(EW.cgr(8293), EW.cgr(8297))));
		nodePositions.Add(new Vector2(EW.cgr(8301), EW.cgr(8305)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8309), EW.cgr(8313)), new Vector2(EW.cgr(8317), EW.cgr(8321))));
		nodePositions.Add(new Vector2(EW.cgr(8325), EW.cgr(8329)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8333), EW.cgr(8337)), new Vector2(EW.cgr(8341), EW.cgr(8345))));
		nodePositions.Add(new Vector2(EW.cgr(8349), EW.cgr(8353)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8357), EW.cgr(8361)), new Vector2(EW.cgr(8365), EW.cgr(8369))));
		nodePositions.Add(new Vector2(EW.cgr(8373), EW.cgr(8377)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8381), EW.cgr(8385)), new Vector2(EW.cgr(8389), EW.cgr(8393))));
		nodePositions.Add(new Vector2(EW.cgr(8397), EW.cgr(8401)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8405), EW.cgr(8409)), new Vector2(EW.cgr(8413), EW.cgr(8417))));
		nodePositions.Add(new Vector2(EW.cgr(8421), EW.cgr(8425)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8429), EW.cgr(8433)), new Vector2(EW.cgr(8437), EW.cgr(8441))));
		nodePositions.Add(new Vector2(EW.cgr(8445), EW.cgr(8449)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8453), EW.cgr(8457)), new Vector2(EW.cgr(8461), EW.cgr(8465))));
		nodePositions.Add(new Vector2(EW.cgr(8469), EW.cgr(8473)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8477), EW.cgr(8481)), new Vector2(EW.cgr(8485), EW.cgr(8489))));
		nodePositions.Add(new Vector2(EW.cgr(8493), EW.cgr(8497)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8501), EW.cgr(8505)), new Vector2(EW.cgr(8509), EW.cgr(8513))));
		nodePositions.Add(new Vector2(EW.cgr(8517), EW.cgr(8521)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8525), EW.cgr(8529)), new Vector2(EW.cgr(8533), EW.cgr(8537))));
		nodePositions.Add(new Vector2(EW.cgr(8541), EW.cgr(8545)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8549), EW.cgr(8553)), new Vector2(EW.cgr(8557), EW.cgr(8561))));
		nodePositions.Add(new Vector2(EW.cgr(8565), EW.cgr(8569)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8573), EW.cgr(8577)), new Vector2(EW.cgr(8581), EW.cgr(8585))));
		nodePositions.Add(new Vector2(EW.cgr(8589), EW.cgr(8593)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8597), EW.cgr(8601)), new Vector2(EW.cgr(8605), EW.cgr(8609))));
		nodePositions.Add(new Vector2(EW.cgr(8613), EW.cgr(8617)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8621), EW.cgr(8625)), new Vector2(EW.cgr(8629), EW.cgr(8633))));
		nodePositions.Add(new Vector2(EW.cgr(8637), EW.cgr(8641)));
		curveHandles.Add(new CurveHandles(new Vector2(EW.cgr(8645), EW.cgr(8649)), new Vector2(EW.cgr(8653), EW.cgr(8657))));
		nodePositions.Add(new Vector2(EW.cgr(8661), EW.cgr(8665)));
		int x;
		// Handles are scaled already by the CurveHandles constructor, so only the nodes are scaled
		// here.
		for (x = EW.A(8669); x < nodePositions.Count; x += EW.A(8673))
		{
			nodePositions[x] = new Vector2(nodePositions[x].x * Stage.FixX, nodePositions[x].y * Stage.FixY);
		}
		nodes = new List<BG>();
		int lastIndex = nodePositions.Count - EW.A(8685);
		bool forward = (int)game.SharedState.Side == EW.A(8689);
		for (int i = EW.A(8693); i < visibleNodeCount; i += EW.A(8721))
		{
			int index = !forward ? lastIndex - i : i;
			// The first wonMapCount visible nodes count as won.
			bool won = i < wonMapCount;
			BG node = new BG(world, game, buttons, nodeSound, i, textures, nodePositions[index], won, layer + EW.A(8697));
			nodes.Add(node);
			if (i > EW.A(8701))
			{
				int from = !forward ? index : index - EW.A(8705);
				int to = !forward ? index + EW.A(8709) : index;
				// The segment runs from nodePositions[from] to nodePositions[to] using the handles
				// stored at from.
				PathSegment segment = new PathSegment(nodePositions[from], nodePositions[to], curveHandles[from]);
				trails.Add(CreateTrail(world, textures[EW.A(8713)], segment, (won ? 1 : 0) == EW.A(8717), layer));
			}
		}
		// Layout overwrites each dot's position every frame with zoomed, offset values, so the
		// original positions are kept here; without this cache, zoom would compound frame after
		// frame.
		foreach (List<TB> trail in trails)
		{
			List<Vector2> positions = new List<Vector2>();
			foreach (TB dot in trail)
			{
				positions.Add(((L)dot).get_B());
			}
			trailPositions.Add(positions);
		}
	}

	/// <summary>
	/// Everything is placed as design position times zoom plus the scroller offset. Nodes receive
	/// the offset, zoom and current tint; the labels sit at the background position plus a fraction
	/// of its size, shifted left by a share of their own width.
	/// </summary>
	public void Layout(float delta)
	{
		float zoom = map.Zoom;
		((L)background).set_B(backgroundSize * zoom + scroller.Offset());
		background.set_D(EW.cgr(8725) * zoom);
		for (int i = EW.A(8729); i < visibleNodeCount; i += EW.A(8733))
		{
			BG node = nodes[i];
			node.A(scroller.Offset(), zoom);
			node.A(delta, zoom, tint);
		}
		// Background width and height divided by a constant, in screen units.
		Vector2 half = new Vector2(((L)background).Width, ((L)background).get_C()) / EW.cgr(8737);
		teamLabel.set_D(zoom);
		((L)teamLabel).set_B(((L)background).get_B() + (half + new Vector2(EW.cgr(8741) - ((L)teamLabel).Width
			/ EW.cgr(8745) / Stage.FixNoStretch, EW.cgr(8749)) * Stage.FixNoStretch) * zoom);
		accountLabel.set_D(zoom);
		((L)accountLabel).set_B(((L)background).get_B() + (half + new Vector2(EW.cgr(8753) - ((L)accountLabel).Width
			/ EW.cgr(8757) / Stage.FixNoStretch, EW.cgr(8761)) * Stage.FixNoStretch) * zoom);
		Vector2 offset = scroller.Offset();
		for (int i = EW.A(8765); i < trails.Count; i += EW.A(8785))
		{
			List<TB> trail = trails[i];
			List<Vector2> positions = trailPositions[i];
			// j walks trailPositions[i] in step with the dots of trails[i].
			int j = EW.A(8773);
			foreach (TB dot in trail)
			{
				((L)dot).set_B(positions[j] * zoom + offset);
				dot.set_B(tint);
				dot.set_D(EW.cgr(8777) * zoom);
				j += EW.A(8781);
			}
		}
	}

	/// <summary>
	/// fade advances with C and rate bok while dimmed, and with cne and rate D otherwise; the tint
	/// mixes bol and bom by fade's value and goes to the background and each button's sprite. Nodes
	/// and dots take the same tint in Layout.
	/// </summary>
	protected void UpdateTint(float delta)
	{
		if (dimmed)
		{
			fade.C(delta, TS.SS.VL.KL.bok);
		}
		else
		{
			fade.cne(delta, TS.SS.VL.KL.D);
		}
		tint = TS.WJ.A(TS.SS.VL.KL.bol, TS.SS.VL.KL.bom, fade.get_A());
		background.set_B(tint);
		foreach (WD button in buttons.get_A())
		{
			button.get_A().set_B(tint);
		}
	}

	public void UpdateScroll(float delta)
	{
		scroller.Update(delta);
	}

	/// <summary>
	/// Tint is updated before Layout so nodes and dots use this frame's tint.
	/// </summary>
	public void Update(float delta)
	{
		UpdateTint(delta);
		Layout(delta);
		if (hint != null)
		{
			// The hint is visible only while showHint is set, and then only depending on dimmed.
			hint.set_A((!showHint ? EW.A(8793) : ((dimmed ? 1 : 0) == EW.A(8789) ? 1 : 0)) != 0);
			hint.B(delta, scroller.Offset(), map.Zoom);
		}
		if (accountRefreshTimer.cnb(delta))
		{
			RefreshAccountLabel();
		}
	}


	/// <summary>
	/// Handle offsets relative to a node, scaled to the screen when constructed; the setters store
	/// values as given, without scaling.
	/// </summary>
	public sealed class CurveHandles
	{
		protected Vector2 startHandle;
		protected Vector2 endHandle;
		public CurveHandles(Vector2 start, Vector2 end)
		{
			startHandle = new Vector2(start.x * Stage.FixX, start.y * Stage.FixY);
			endHandle = new Vector2(end.x * Stage.FixX, end.y * Stage.FixY);
		}

		public Vector2 StartHandle
		{
			get
			{
				return startHandle;
			}

			set
			{
				startHandle = value;
			}
		}

		public Vector2 EndHandle
		{
			get
			{
				return endHandle;
			}

			set
			{
				endHandle = value;
			}
		}
	}



	/// <summary>
	/// Samples a four-point curve, from start through two control points offset by the handles to
	/// end, at evenly spaced t values. The straight-line length of each step is stored in
	/// stepLengths and summed into length, so PointAt can turn an arc distance into t.
	/// </summary>
	public sealed class PathSegment
	{
		protected Vector2 start;
		protected Vector2 startControl = new Vector2();
		protected Vector2 endControl = new Vector2();
		protected Vector2 end = new Vector2();
		protected float length;
		protected List<float> stepLengths = new List<float>(TS.SS.VL.KL.JL.A);
		public PathSegment(Vector2 from, Vector2 to, CurveHandles handles)
		{
			start = from;
			this.startControl = from + handles.StartHandle;
			this.endControl = to + handles.EndHandle;
			this.end = to;
			int steps = TS.SS.VL.KL.JL.A;
			// Parameter step per sample: a constant divided by the sample count TS.SS.VL.KL.JL.A.
			float stepSize = EW.cgr(8905) / steps;
			Vector2 previous = start;
			Vector2 point = Vector2.zero;
			for (int i = EW.A(8909); i <= steps; i += EW.A(8913))
			{
				float t = stepSize * i;
				point.x = TS.WJ.D(start.x, startControl.x, endControl.x, end.x, t);
				point.y = TS.WJ.D(start.y, startControl.y, endControl.y, end.y, t);
				float step = (point - previous).magnitude;
				length += step;
				stepLengths.Add(step);
				previous.x = point.x;
				previous.y = point.y;
			}
		}

		public float Length
		{
			get
			{
				return length;
			}
		}

		/// <summary>
		/// Clamps the distance to the segment, subtracts whole step lengths while they fit, and
		/// interpolates inside the step where the remainder falls. Example: steps of length 10 and
		/// distance 25 add two full stepSize values, then 5/10 of one, so t is 2.5 stepSize.
		/// </summary>
		public Vector2 PointAt(float distance)
		{
			float remaining = Mathf.Clamp(distance, EW.cgr(8881), length);
			int steps = TS.SS.VL.KL.JL.A;
			float stepSize = EW.cgr(8885) / steps;
			float t = EW.cgr(8889);
			for (int i = EW.A(8893); i <= steps; i += EW.A(8901))
			{
				float step = stepLengths[i - EW.A(8897)];
				if (step > remaining)
				{
					t += stepSize * remaining / step;
					break;
				}
				else
				{
					t += stepSize;
					remaining -= step;
				}
			}
			Vector2 point = Vector2.zero;
			point.x = TS.WJ.D(start.x, startControl.x, endControl.x, end.x, t);
			point.y = TS.WJ.D(start.y, startControl.y, endControl.y, end.y, t);
			return point;
		}
	}
}

}
