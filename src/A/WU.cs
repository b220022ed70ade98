using System.Collections;
using System.IO;
namespace A
{
	public sealed partial class WU
	{
		protected static bool startPending = false;
		protected Game game;
		protected string receivedText = string.Empty;
		protected StreamWriter writer;
		protected bool connected = false;
		/// <summary>
		/// Read once per process; cni can start the coroutine at most once, since it clears the
		/// flag.
		/// </summary>
		static WU()
		{
			WU.startPending = EW.A(51861) != 0;
		}
		public WU(Game a)
		{
			this.game = a;
		}
		public bool get_A()
		{
			return this.connected;
		}
		/// <summary>
		/// Returns the buffered text and empties the buffer, so each chunk is handed out once.
		/// </summary>
		public string A()
		{
			string result = this.receivedText;
			this.receivedText = string.Empty;
			return result;
		}
		public void A(string a)
		{
			// Without a writer, the line is dropped.
			if (this.writer != null)
			{
				this.writer.WriteLine(a);
			}
		}
		public void cni()
		{
			if (WU.startPending)
			{
				WU.startPending = false;
				this.game.SharedState.StartCoroutine(this.cnj());
			}
		}
		/// <summary>
		/// The connection's coroutine. Nothing in the code gives the address it connects to, so it
		/// ends at once: get_A stays false and written lines are dropped.
		/// </summary>
		protected IEnumerator cnj()
		{
			yield break;
		}
	}
}
