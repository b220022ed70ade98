using UnityEngine;

/// <summary>
/// Holds the current stage and runs its calls: SetStage leaves the old stage (B) and enters the
/// new one (A), Process updates the current one (C) each frame. The stages get the game's world
/// as their context.
/// </summary>
public class StageManager
{
	protected Game game;

	protected Stage current;

	public StageManager(Game game)
	{
		this.game = game;
	}

	public Stage Current
	{
		get { return this.current; }
	}

	/// <summary>
	/// Leaves the current stage, if any, and enters the given one.
	/// </summary>
	public void SetStage(Stage stage)
	{
		if (this.current != null)
		{
			this.current.B(this.game.World);
		}
		this.current = stage;
		if (this.current != null)
		{
			this.current.A(this.game.World);
		}
	}

	/// <summary>
	/// Drops the current stage without running anything more on it.
	/// </summary>
	public void Clear()
	{
		this.current = null;
	}

	/// <summary>
	/// Updates the current stage with the frame's delta time.
	/// </summary>
	public void Process()
	{
		if (this.current != null)
		{
			this.current.C(this.game.World, Time.deltaTime);
		}
	}
}
