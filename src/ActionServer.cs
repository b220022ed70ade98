using UnityEngine;

/// <summary>
/// Exchanges battle actions with the game's server over WWW for the network manager (A.BV). Each
/// exchange posts the actions queued since the last one and brings back the actions the server
/// relays; one exchange runs at a time, and a failed one is sent again with its actions.
/// </summary>
public sealed class ActionServer
{
	/// <summary>The game server's action address: this machine.</summary>
	public static string Address = "http://127.0.0.1:8080/actions";

	/// <summary>Form field that carries the actions.</summary>
	protected const string ActionsField = "actions";

	protected WWW exchange;
	/// <summary>The actions the running exchange carries.</summary>
	protected string sending = string.Empty;
	/// <summary>The actions waiting for the next exchange.</summary>
	protected string outgoing = string.Empty;
	protected bool ready;

	public ActionServer(Game owner)
	{
	}

	/// <summary>True once the server has answered an exchange.</summary>
	public bool B
	{
		get { return ready; }
	}

	/// <summary>
	/// Queues a batch of actions for the next exchange. Batches are joined with the separator
	/// A.BV joins its actions with.
	/// </summary>
	public void A(string actions)
	{
		if (outgoing.Length > 0)
		{
			outgoing += global::A.DW.A(2211);
		}
		outgoing += actions;
	}

	/// <summary>
	/// Returns the actions brought back by the exchange that has finished since the last call
	/// (empty if none), and starts the next exchange when none is running.
	/// </summary>
	public string A()
	{
		string incoming = string.Empty;
		if (exchange != null && exchange.isDone)
		{
			if (exchange.error == null)
			{
				ready = true;
				incoming = exchange.text;
			}
			else if (sending.Length > 0)
			{
				// The failed batch goes out again, ahead of anything queued since.
				outgoing = outgoing.Length > 0 ? sending + global::A.DW.A(2211) + outgoing : sending;
			}
			exchange = null;
		}

		if (exchange == null)
		{
			sending = outgoing;
			outgoing = string.Empty;
			WWWForm form = new WWWForm();
			form.AddField(ActionsField, sending);
			exchange = new WWW(Address, form.data);
		}
		return incoming;
	}
}
