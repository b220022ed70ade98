/*
 * Runs the end-of-campaign screen: Initialize loads textures and fonts, starts the victory music
 * and sets up a background and a screen fader, then UpdateFrame drives everything each frame.
 * OnFrame reveals five localized lines one at a time, each with a darker offset copy, and builds a
 * Done button once every line is shown. Clicking Done loads overlay blits and starts another fader
 * call. OnFadeDone requests the side-specific "Client_" stage, but only after the button exists.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EndCampaignScreen : Stage
{
	public enum LV
	{
		A,
		B,
		C,
		D,
		E,
		F,
		G,
		H
	}

	public TextAsset m_fontSmallAsset;

	public FastTexture m_texFontSmall;

	public TextAsset m_fontSmallAssetRU;

	public FastTexture m_texFontSmallRU;

	protected A.FastFont fontSmallStyle;

	public TextAsset m_fontMainAsset;

	public FastTexture m_texFontMain;

	public TextAsset m_fontMainAssetRU;

	public FastTexture m_texFontMainRU;

	protected A.FastFont fontMainStyle;

	public FastTexture m_texPureWhite;

	public FastTexture m_texLoading;

	public FastTexture m_texBattleTowersLogo;

	public FastTexture m_texBtnDone;

	public FastTexture m_texBackground;

	public AudioClip m_sndMenuClick;

	public AudioClip m_musicVictory;

	protected A.OG screenFader;

	protected GameHook game;

	protected A.FF buttonHandler;

	protected A.TextLabel tops;

	protected A.TB bkg;

	private A.TB goLogo;

	protected StretchableButton btnDone;

	protected A.TB btnShadow;

	/// <summary>
	/// Main congratulation lines, in reveal order; only the last one is checked to decide when the
	/// next may start.
	/// </summary>
	protected List<TextBlitObject> congratItems;

	/// <summary>
	/// Shadow copies of congratItems, one per entry, drawn with a dark translucent color.
	/// </summary>
	protected List<TextBlitObject> congratItemsUnz;

	/// <summary>
	/// Index of the next entry of items to reveal; reaching items.Length switches OnFrame to
	/// building the Done button.
	/// </summary>
	protected int lastItem;

	protected string[] items;

	/// <summary>
	/// Base Y position of each line, scaled by Stage.FixY; the index matches items, so the third
	/// line sits at 360 * FixY.
	/// </summary>
	protected float[] doffs;

	/// <summary>
	/// Set once the Done button is built; it keeps the button from being built twice and gates the
	/// stage load in OnFadeDone.
	/// </summary>
	protected bool instagameFlag;

	protected A.TextLabel btnFB;

	public EndCampaignScreen()
	{
		congratItems = new List<TextBlitObject>();
		congratItemsUnz = new List<TextBlitObject>();
		doffs = new float[5] { 520f, 440f, 360f, 280f, 200f };
	}

	public void LoadTextures()
	{
		m_texBackground.Load();
		m_texBtnDone.Load();
		m_texFontMain.Load();
		m_texFontMainRU.Load();
		m_texLoading.Load();
		m_texFontSmall.Load();
		m_texFontSmallRU.Load();
		m_texPureWhite.Load();
		m_texBattleTowersLogo.Load();
	}

	public override void Initialize(GameHook mgame)
	{
		base.Initialize(mgame);
		LoadTextures();
		// Five localized lines, one for each doffs entry; OnFrame walks them by lastItem.
		items = new string[5]
		{
			Game.SharedState.Texts.A(global::A.DW.A(32178)),
			Game.SharedState.Texts.A(global::A.DW.A(32209)),
			Game.SharedState.Texts.A(global::A.DW.A(32240)),
			Game.SharedState.Texts.A(global::A.DW.A(32281)),
			Game.SharedState.Texts.A(global::A.DW.A(32300))
		};
		game = mgame;
		// Fonts are built only while null, so a repeated Initialize keeps the existing ones.
		if (fontSmallStyle == null)
		{
			fontSmallStyle = new A.FastFont();
			fontSmallStyle.A(m_fontSmallAsset);
			fontSmallStyle.B(m_fontSmallAssetRU, m_texFontSmall, m_texFontSmallRU);
		}
		if (fontMainStyle == null)
		{
			fontMainStyle = new A.FastFont();
			fontMainStyle.A(m_fontMainAsset);
			fontMainStyle.B(m_fontMainAssetRU, m_texFontMain, m_texFontMainRU);
		}
		Game.MusicPlayer.clip = m_musicVictory;
		Game.MusicPlayer.Play();
		buttonHandler = new A.FF(Game.Stylus, audio);
		bkg = ((A.AC)mgame).A.A();
		bkg.Texture = m_texBackground;
		bkg.H();
		bkg.Order = -9999;
		A.NB obj = ((A.AC)mgame).A.A();
		obj.H();
		obj.Alpha = 1f;
		obj.Order = -9000;
		// The fader wraps a full-alpha blit ordered above the background (-9000 vs -9999).
		screenFader = new A.OG(obj);
		screenFader.add_A(OnFadeDone);
		E += screenFader.A;
		screenFader.A(this.Game.SharedState.Side, global::A.OG.NG.B);
	}

	protected void OnFrame()
	{
		// A new line starts only when none exist yet or the last one has finished animating, so
		// lines appear strictly one after another.
		if (congratItems.Count == 0 || !congratItems[congratItems.Count - 1].IsAnimating())
		{
			if (lastItem < items.Length)
			{
				float num = 0.67f;
				bool flag = this.Game.SharedState.Side == ESide.Order;
				float num2 = ((!flag) ? TitleSizes.SideB : TitleSizes.SideA) * Stage.FixY;
				Color color = ((!flag) ? ThemeColors.TitleB : ThemeColors.TitleA);
				TextBlitObject textBlitObject = new TextBlitObject(this.Game.World, fontMainStyle, m_texFontMain, num2, color, num, 1f);
				string title_text = items[lastItem];
				// Each line is centered horizontally; for lastItem 1 the position is (ScreenWidth
				// / 2, 440 * FixY).
				Vector2 pos = new Vector2((float)(Stage.ScreenWidth / 2), doffs[lastItem] * Stage.FixY);
				if (lastItem > 5)
				{
					textBlitObject.BackColor = Palette.Highlight;
				}
				textBlitObject.Load(title_text, pos);
				congratItems.Add(textBlitObject);
				// The increment happens before the shadow is built, so both lists gain exactly one
				// entry per pass.
				lastItem++;
				Color normal = new Color(0.235f, 0.235f, 0.4f, 0.8f);
				TextBlitObject textBlitObject2 = new TextBlitObject(this.Game.World, fontMainStyle, m_texFontMain, num2, normal, num, 1f);
				// Shifted 0.8 units right and down from the main text, so it reads as a drop
				// shadow.
				Vector2 pos2 = pos + new Vector2(0.8f * Stage.FixX, -0.8f * Stage.FixY);
				textBlitObject2.BackColor = textBlitObject.BackColor;
				textBlitObject2.Load(title_text, pos2);
				congratItemsUnz.Add(textBlitObject2);
			}
			else if (!instagameFlag)
			{
				A.TB btnTexture = ((A.AC)game).A.A();
				btnTexture.Texture = m_texBtnDone;
				btnTexture.UpdateSize();
				btnTexture.Order = -999;
				btnTexture.Position = new Vector2((float)(Stage.ScreenWidth / 2), 67f * Stage.FixY);
				btnShadow = ((A.AC)game).A.A();
				btnShadow.Texture = m_texBtnDone;
				btnShadow.UpdateSize();
				// One order step below the button and tinted black at 35% alpha; FixTopsWidth
				// keeps it aligned each frame.
				btnShadow.Order = btnTexture.Order - 1;
				btnShadow.Color = Color.black;
				btnShadow.Alpha = 0.35f;
				btnDone = StretchableButton.MakeStretchable(btnTexture);
				ButtonFrame left = btnDone.GetFrameByType(StretchableButton.FrameType.Left);
				left.XAnchor += 6f * Stage.FixY;
				ButtonFrame lB = btnDone.GetFrameByType(StretchableButton.FrameType.LeftBottom);
				lB.XAnchor += 6f * Stage.FixY;
				btnDone.GetFrameByType(StretchableButton.FrameType.Top).YAnchor = 23f;
				ButtonFrame lB2 = btnDone.GetFrameByType(StretchableButton.FrameType.Right);
				lB2.XAnchor += 5f * Stage.FixY;
				btnDone.GetFrameByType(StretchableButton.FrameType.Center).YAnchor = 0f;
				btnDone.Type = StretchableButton.StretchMode.Horizontal;
				btnDone.Color = Palette.ButtonTint;
				btnDone.Slicer.Scale = 0.02f;
				btnDone.Refresh();
				btnDone.Click += OnBtnDoneClick;
				buttonHandler.Add(btnDone.Button);
				// From here buttonHandler updates every frame, so clicks on Done reach
				// OnBtnDoneClick.
				E += buttonHandler.OnUpdate;
				instagameFlag = true;
			}
		}
	}

	protected void OnScreenUpdate(float deltatime)
	{
		TextBlitObject textBlitObject;
		foreach (TextBlitObject congratItem in congratItems)
		{
			textBlitObject = congratItem;
			textBlitObject.OnUpdate(deltatime);
		}
		foreach (TextBlitObject item in congratItemsUnz)
		{
			textBlitObject = item;
			textBlitObject.OnUpdate(deltatime);
		}
	}

	protected void LoadOverlayBlits()
	{
		// Adds the loading texture and, after that, the side-specific label and logo, whose alpha
		// UpdateFrame ties to the fader.
		screenFader.A(this.Game.World, m_texLoading, true, false, 0);
		tops = global::A.TS.XJ.A((A.AC)game, this.Game.SharedState.Texts, fontSmallStyle, m_texFontSmall, this.Game.SharedState.Side, 67f, 650);
		goLogo = global::A.TS.XJ.A((A.AC)game, m_texBattleTowersLogo, this.Game.SharedState.Side, 105f, 0);
		screenFader.A(this.Game.SharedState.Side, global::A.OG.NG.N);
	}

	protected void OnBtnDoneClick(object sender, EventArgs ea)
	{
		LoadOverlayBlits();
	}

	protected void OnFadeDone(object sender, EventArgs ea)
	{
		// The flag is still false during any fade that ends before the Done button is built, so
		// those completions do not trigger a stage load.
		if (instagameFlag)
		{
			// The stage name is stored in shared state and passed to RequestStageLoad, with the
			// preloader fetched in between.
			this.Game.SharedState.NextStageName = "Client_" + this.Game.SharedState.Side;
			this.Game.FetchPreloader();
			this.Game.RequestStageLoad("Client_" + this.Game.SharedState.Side);
		}
	}

	protected void FixTopsWidth()
	{
		// btnShadow is null until the button is built, so this does nothing while the lines are
		// still being revealed.
		if (btnShadow != null)
		{
			btnShadow.Position = btnDone.Slicer.Position;
			// The extra 23 units make the shadow wider than the stretched button.
			btnShadow.Width = btnDone.Slicer.Width + 23f;
		}
	}

	public override void UpdateFrame(GameHook mgame, float deltatime)
	{
		base.UpdateFrame(mgame, deltatime);
		// tops and goLogo stay null until Done is clicked, so before that only the fader itself is
		// visible.
		if (tops != null)
		{
			tops.Alpha = screenFader.GetMusic().Alpha;
		}
		if (goLogo != null)
		{
			goLogo.Alpha = screenFader.GetMusic().Alpha;
		}
		OnFrame();
		OnScreenUpdate(deltatime);
		FixTopsWidth();
	}
}
