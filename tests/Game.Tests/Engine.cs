using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its objects, time, input and log in statics: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests that make game objects: each one starts and ends with no live object.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		Clear();
	}

	public void Dispose()
	{
		Clear();
	}

	/// <summary>Destroys every live game object; the stand-in's registry has no public list.</summary>
	private static void Clear()
	{
		FieldInfo live = typeof(GameObject).GetField("live", BindingFlags.NonPublic | BindingFlags.Static);
		foreach (GameObject go in ((List<GameObject>)live.GetValue(null)).ToArray())
		{
			UnityEngine.Object.Destroy(go);
		}
		PlayerLoop.LoadScene = null;
	}

	/// <summary>An object made without its constructor, which reads the pool.</summary>
	internal static T Make<T>() => (T)RuntimeHelpers.GetUninitializedObject(typeof(T));

	/// <summary>What the code logs (Debug.Log) while the action runs.</summary>
	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}

/// <summary>
/// The Game as its Start would leave it. Start stops at a pool read before it makes the stage
/// manager (the save's load in the first scene, the server communications in the next), so Make
/// gives the Game its shared state, stage manager and device wrappers. Game's constructor stops at
/// the stylus (Stylus's constructor reads the pool) before its notification check timer, which Make
/// gives it too. Update reads the stylus first, so Make stalls the Game as an IAP purchase does:
/// Update then skips the stylus and the keys and still runs the stages.
/// </summary>
public class TestGame : Game
{
	public static TestGame Make()
	{
		SharedState state = new GameObject("SharedState").AddComponent<SharedState>();
		TestGame game = new GameObject("Game").AddComponent<TestGame>();
		game.SharedState = state;
		game.stgmgr = new StageManager(game);
		game.notificationCheckTimer = new CountdownTimer();
		Game.StaticAndroidObjects();
		game.onICRequestToStallCPU(null);
		return game;
	}

	public bool BackPressed => this.bBackPressed;

	public void HandleBack() => this.handleBackPressed();

	/// <summary>
	/// The server communications as Start would make them, but for their constructor, which
	/// reads the pool: the first of their members that reads it throws the pool's exception.
	/// </summary>
	public void MakeServerCommunications() => this.mainServerCommunications = EngineTest.Make<A.ServerCommunications>();

	/// <summary>The status HandlePurchaseResponse stores after its server log.</summary>
	public int RecentIAPStatus { set => this.lRecentIAPStatus = value; }
}

/// <summary>A stage that notes what the stage manager does with it.</summary>
public class TestStage : Stage
{
	public string Calls = string.Empty;

	public static TestStage Make(string name) => new GameObject(name).AddComponent<TestStage>();

	public override void A(A.AC a)
	{
		base.A(a);
		Calls += "enter ";
	}

	public override void B(A.AC a)
	{
		base.B(a);
		Calls += "leave ";
	}

	public override void UpdateFrame(GameHook a, float b)
	{
		Calls += "update ";
	}
}
