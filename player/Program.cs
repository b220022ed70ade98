// The start: the engine player's part and no more. It builds the objects of the first scene as
// the game's code looks them up (by name and by tag), hands Application.LoadLevel the objects of
// the scene it names, and runs frames until Application.Quit, or for the number of frames given
// as the first argument.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int frames = args.Length > 0 ? int.Parse(args[0]) : 0;
		PlayerLoop.LoadScene = Scenes.Load;
		Scenes.Load(Scenes.First);
		PlayerLoop.Run(frames);
		return 0;
	}
}

/// <summary>
/// The scenes, as the game's stage changes name them. A stage is reached by the name of its
/// object: Game.ActivateStage finds it in the current scene, Game.LoadLevel loads the scene that
/// holds it. The game keeps the scene names of the battles and the element objects in the string
/// pool, which is absent, so those can't be built here.
/// </summary>
public static class Scenes
{
	/// <summary>The splash scene the player starts with.</summary>
	public const string First = "Splash";

	public static void Load(string scene)
	{
		// Every scene holds the shared state container and the Game; the first one names the
		// stage to enter. Later scenes drop their container for the kept SharedState.
		GameObject container = new GameObject("SharedStateContainer");
		Add<SharedState>(container);
		if (scene == First)
		{
			if (Stage("Splash", typeof(OSLogo)) is OSLogo logo)
			{
				logo.m_strStageName = "Intro";
			}
			if (container.GetComponent<SharedState>() is SharedState state)
			{
				state.NextStageName = "Splash";
			}
		}
		else if (scene == "Intro" || scene.StartsWith("MainMenu", StringComparison.Ordinal) || scene.StartsWith("MarketplaceScene", StringComparison.Ordinal))
		{
			if (Stage("Intro", typeof(IntroVideo)) is IntroVideo intro)
			{
				intro.strNextStageName = "MainMenu" + ESide.Order;
			}
			Stage("MainMenu" + ESide.Order, typeof(CampaignMap));
			Stage("MainMenu" + ESide.Chaos, typeof(CampaignMap));
			Stage("MarketplaceScene1", typeof(EndGame));
			Stage("EndCampaign", typeof(EndCampaignScreen));
		}
		else
		{
			// A battle scene: the battle stage and the level's editor objects.
			Stage("StoryGame" + ESide.Order, typeof(Battle));
			Stage("StoryGame" + ESide.Chaos, typeof(Battle));
			Add<ValidMarketplaceItems>(new GameObject("ValidMarketplaceItems"));
			Add<InitialSettings>(new GameObject("InitialSettings"));
		}
		GameObject game = new GameObject("Game");
		Add<Game>(game);
		Add<Camera>(game).gameObject.tag = "MainCamera";
		Add<GameplayCam>(game);
		Add<GUICam>(game);
	}

	private static Component Stage(string name, Type stage)
	{
		GameObject go = new GameObject(name) { tag = "Stage" };
		return Add(go, stage);
	}

	private static T Add<T>(GameObject go) where T : Component => (T)Add(go, typeof(T));

	private static Component Add(GameObject go, Type type) => go.AddComponent(type);
}
