using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The screens' own rules that run without the pools. Each screen's A or Initialize reads them,
/// so the fades that end the splash and the end of the campaign are called as they would be.
/// </summary>
public class ScreenTests : EngineTest
{
	[Fact]
	public void TheIntroHoldsThroughTheMovieThenGoesOnInLandscape()
	{
		TestGame game = TestGame.Make();
		IntroVideo intro = new GameObject("Intro").AddComponent<IntroVideo>();
		intro.strNextStageName = "Map";
		TestStage map = TestStage.Make("Map");
		game.C("Intro");
		Screen.autorotateToLandscapeLeft = false;

		float start = Time.time;
		while (game.StageManager.Current == intro && Time.time - start < 5f)
		{
			PlayerLoop.Step();
		}
		Assert.Same(map, game.StageManager.Current);
		Assert.True(Time.time - start > 30 * 0.034f);
		Assert.True(Screen.autorotateToLandscapeLeft);
	}

	[Fact]
	public void TheSplashNamesItsStageForTheNextSceneOrChangesToItInThisOne()
	{
		TestGame game = TestGame.Make();
		PlayerLoop.Step();
		Splash splash = new GameObject("Splash").AddComponent<Splash>();
		TestStage intro = TestStage.Make("Intro");
		splash.m_strStageName = "Intro";

		// The first scene's splash saves (a pool read) and then loads the scene.
		Record.Exception(splash.FadeFinished);
		Assert.Equal("Intro", game.SharedState.NextStageName);
		Assert.Equal(Time.realtimeSinceStartup, game.SharedState.SecondsBeforeSplashScreen);

		splash.m_type = A.OG.NG.B;
		splash.FadeFinished();
		Assert.Same(intro, game.StageManager.Current);
	}

	[Fact]
	public void TheCampaignsEndLeavesOnlyOnceItsDoneButtonExists()
	{
		TestGame game = TestGame.Make();
		PlayerLoop.Step();
		Ending end = new GameObject("EndCampaign").AddComponent<Ending>();
		game.SharedState.NextStageName = "EndCampaign";

		end.FadeDone(false);
		Assert.Equal("EndCampaign", game.SharedState.NextStageName);

		// It then saves (a pool read) before loading the stage it names.
		Record.Exception(() => end.FadeDone(true));
		Assert.Equal("Client_" + ESide.Order, game.SharedState.NextStageName);
	}

	[Fact]
	public void AFontKeepsItsAtlasPlacesAndTheGlyphsOfALargerFontLoadedBefore()
	{
		A.FastFont font = new A.FastFont();
		font.A(new TextAsset(System.Text.Encoding.UTF8.GetBytes("chars id 120 xadvance 9\n")));
		font.A(new TextAsset(System.Text.Encoding.UTF8.GetBytes("common base 26 scaleW 256 scaleH 256\nchars id 65 x 10 y 4 xadvance 7\n")));
		font.A(out float width, out float height, "Ax");
		Assert.Equal(16f, width);
		Assert.Equal(10f, font.Chars[65].A);
	}

	[Fact]
	public void ALabelKeepsItsTextWhenItsFontTextureChanges()
	{
		A.TextLabel label = Make<A.TextLabel>();
		label.Text = "+12";
		label.FontTexture = Make<FastTexture>();
		Assert.Equal("+12", label.Text);
	}

	[Fact]
	public void AfterTheLoginPanelOnlyTheResultsFinishButtonLeavesTheStage()
	{
		Results end = Make<Results>();
		Assert.False(end.LeavesAfterLogin(continuePressed: true));
		Assert.True(end.LeavesAfterLogin(continuePressed: false));
	}

	private sealed class Results : EndGame
	{
		/// <summary>The defeat's results panel wires PrimaryIcon to continue, SecondaryIcon to finish.</summary>
		public bool LeavesAfterLogin(bool continuePressed)
		{
			m_nextStage = NV.A;
			m_panelResults = Make<A.EndGameRewardsPanel>();
			typeof(A.XE).GetField("primaryIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(m_panelResults, Make<A.WD>());
			typeof(A.XE).GetField("secondaryIcon", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(m_panelResults, Make<A.WD>());
			m_loginPanel = Make<A.SocialLoginPanel>();
			m_loginPanel.ActiveButton = continuePressed ? ((A.XE)m_panelResults).PrimaryIcon : ((A.XE)m_panelResults).SecondaryIcon;
			// Either path soon needs what the screen's setup makes.
			Record.Exception(() => S(this, EventArgs.Empty));
			return m_nextStage != NV.A;
		}
	}

	private sealed class Splash : OSLogo
	{
		public void FadeFinished() => OnFadeFinished(this, EventArgs.Empty);
	}

	private sealed class Ending : EndCampaignScreen
	{
		public void FadeDone(bool doneButton)
		{
			instagameFlag = doneButton;
			OnFadeDone(this, EventArgs.Empty);
		}
	}
}
