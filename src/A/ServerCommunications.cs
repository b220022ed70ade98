/*
 * Queues game messages for a server, sends them from a coroutine, and drives Facebook permission
 * requests and Open Graph posting. Each message is a dictionary of id, creation time, type and
 * extra fields; FormatMessage flattens it to text, and QueueMessage adds that text to both a
 * joined string and a linked list in SharedState. RunServerLoop posts the oldest entry as a signed
 * form with its times made relative. ProcessServerResponse then reads the reply line by line,
 * updating version, notice, server time, offer, reward, state, player id and the confirmed count
 * that RemoveConfirmedMessages uses to drop entries from the front. Most state is static and
 * shared by all instances, including the game, which each constructor replaces before starting the
 * server and Open Graph loops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Prime31;

namespace A
{
	public sealed partial class ServerCommunications
	{
		/*
		 * Members.
		 */
		protected static Game game;
		/// <summary>
		/// The request RunServerLoop has in flight; ProcessServerResponse reads it once the
		/// coroutine resumes, so nothing may replace it between those two steps.
		/// </summary>
		protected static WWW serverRequest;
		
		/// <summary>
		/// Static, so every ServerCommunications instance shares it. StartServerLoop reads and
		/// rewrites it before starting the coroutine.
		/// </summary>
		protected static bool serverLoopPending = EW.A(52181) != 0;
		
		/// <summary>
		/// Checked by CreateMessage, which calls I() to put a session message ahead of the first
		/// message built while this is unset.
		/// </summary>
		protected static bool sessionMessageQueued = EW.A(52185) != 0;
		/// <summary>
		/// Result of the last version comparison in ProcessServerResponse, returned by cnw.
		/// </summary>
		protected static bool newerVersionAvailable = EW.A(52189) != 0;
		/// <summary>
		/// Starts as the client's own version, so until a response brings another one the
		/// comparison finds nothing newer.
		/// </summary>
		protected static string serverVersion = TS.SS.A;
		protected static string serverNotice = string.Empty;
		protected static string serverDetails = string.Empty;
		
		/// <summary>
		/// Marks an offer end time that still has to be turned into TrippleOfferValidUntil; it
		/// stays set while that conversion fails, so the next response retries it.
		/// </summary>
		protected static bool offerUpdatePending = EW.A(52193) != 0;
		/// <summary>
		/// Holds a DateTime in ToBinary form, written from the server's time line and read back by
		/// cnl.
		/// </summary>
		protected static long serverTime = EW.A(52197);
		/// <summary>
		/// Last end time received; an identical value in a later response does not mark the offer
		/// again.
		/// </summary>
		protected static string offerEndTime = string.Empty;
		
		/// <summary>
		/// Read by RunServerLoop before each pass; A() rewrites it to end the loop.
		/// </summary>
		protected static bool serverLoopStopped = EW.A(52201) != 0;
		
		/// <summary>
		/// Same guard pattern as serverLoopPending, for SendOpenGraphMessages.
		/// </summary>
		protected static bool openGraphLoopPending = EW.A(52205) != 0;
		
		/// <summary>
		/// While set, the next pass of SendOpenGraphMessages sends one message; that coroutine
		/// rewrites it after sending and when openGraphTimer.B() returns true.
		/// </summary>
		public static bool brt = EW.A(52209) != 0;
		
		/// <summary>
		/// Guards A(Action) so only one permission flow runs at a time; the flow rewrites it when
		/// it subscribes and unsubscribes.
		/// </summary>
		protected static bool facebookFlowRunning = EW.A(52213) != 0;
		
		/// <summary>
		/// Polled by RequestPublishPermissions while a Facebook dialog is open; the auth event
		/// handlers rewrite it to end the wait.
		/// </summary>
		protected static bool facebookAuthPending = EW.A(52217) != 0;
		
		/// <summary>
		/// Highest reward counter seen in responses; a pending reward is granted only when a larger
		/// counter arrives.
		/// </summary>
		protected static int lastRewardCounter = EW.A(52221);
		/// <summary>
		/// Reward stored by A(char, int) until the next counter increase hands it to game.A.
		/// </summary>
		protected static char pendingRewardType = (char) EW.A(52225);
		protected static int pendingRewardAmount = EW.A(52229);
		
		/// <summary>
		/// Per instance, unlike the static fields, and used only by SendOpenGraphMessages.
		/// </summary>
		protected US openGraphTimer = new US();
		/// <summary>
		/// Run once at the end of RequestPublishPermissions and then cleared.
		/// </summary>
		protected Action facebookCallback;
		
		/*
		 * Constructor.
		 */
		public ServerCommunications(Game owner)
		{
			// The field is static, so each construction replaces the game that every instance
			// works with.
			game = owner;
			
			// Both loops run on SharedState's coroutines and start only if their static pending
			// flag allows it.
			this.StartServerLoop();
			this.StartOpenGraphLoop();
		}
		
		/*
		 * Methods.
		 */
		public static void A()
		{
			serverLoopStopped = EW.A(51865) != 0;
		}
		
		public bool cnk()
		{
			// Both flags come from comparisons against EW values; the result is a fixed value when
			// the first does not hold, and the second flag otherwise.
			var connected = ((int) Application.internetReachability == EW.A(51869) ? 1 : 0) == EW.A(51873);
			var timeKnown = (serverTime == EW.A(51877) ? 1 : 0) == EW.A(51881);
			
			return !connected ? EW.A(51885) != 0 : timeKnown;
		}
		
		public DateTime cnl()
		{
			// Reverses the ToBinary encoding stored by ProcessServerResponse.
			return DateTime.FromBinary(serverTime);
		}
		
		public string cnm()
		{
			return serverDetails;
		}
		
		protected void StartOpenGraphLoop()
		{
			if (openGraphLoopPending)
			{
				// The flag is rewritten before the coroutine starts, so this check also decides
				// whether later instances start another one.
				openGraphLoopPending = EW.A(51889) != 0;
				game.SharedState.StartCoroutine(SendOpenGraphMessages());
			}
		}
		
		protected void StartServerLoop()
		{
			if (serverLoopPending)
			{
				serverLoopPending = EW.A(51893) != 0;
				game.SharedState.StartCoroutine(RunServerLoop());
			}
		}
		
		/// <summary>
		/// Endless; wakes every TS.SS.YJ.D seconds and does nothing while offline or while the
		/// unsent list is not longer than the EW threshold.
		/// </summary>
		protected IEnumerator SendOpenGraphMessages()
		{
			for (;;)
			{
				if (game.SharedState.UnsentOpenGraphMessages.Count > EW.A(61002) && Application.internetReachability != NetworkReachability.NotReachable)
				{
					if (brt)
					{
						// The removal below also counts back from the end of the list; both
						// offsets must land on the same entry, or a different message is dropped
						// than the one passed to WH.A.
						var message = game.SharedState.UnsentOpenGraphMessages[game.SharedState.UnsentOpenGraphMessages.Count - EW.A(61006)];
						WH.A(message.A, message.ayj);
						
						game.SharedState.UnsentOpenGraphMessages.RemoveAt(game.SharedState.UnsentOpenGraphMessages.Count - EW.A(61010));
						brt = EW.A(61014) != 0;
						
						// After a send the timer is reset, so the next send waits for
						// openGraphTimer.B() or for brt to be set from outside.
						openGraphTimer.set_A(EW.cgr(61018));
					}
					else if (openGraphTimer.B())
					{
						openGraphTimer.set_A(EW.cgr(61022));
						brt = EW.A(61026) != 0;
					}
					else
					{
						// Otherwise the timer is advanced with TS.SS.YJ.G on each pass.
						openGraphTimer.C(EW.cgr(61030), TS.SS.YJ.G);
					}
				}
				
				yield return new WaitForSeconds(TS.SS.YJ.D);
			}
		}
		
		/// <summary>
		/// Static so the same method group can be added in SubscribeFacebookEvents and removed
		/// again in UnsubscribeFacebookEvents.
		/// </summary>
		protected static void OnFacebookAuthSucceeded()
		{
			facebookAuthPending = EW.A(51897) != 0;
		}
		
		protected static void OnFacebookAuthFailed(string error)
		{
			// The error text is shown before the wait ends, for login and reauthorization failures
			// alike.
			Game.AndroidWrappers.E(error);
			facebookAuthPending = EW.A(51901) != 0;
		}
		
		/// <summary>
		/// Answers whether the session holds the same publish permission that
		/// RequestPublishPermissions asks for in its reauthorization step.
		/// </summary>
		public bool cnp()
		{
			if (Application.internetReachability == NetworkReachability.NotReachable)
				return EW.A(51905) != 0;
			
			if (!FacebookAndroid.isSessionValid())
				return EW.A(51909) != 0;
			
			// The cast throws InvalidCastException if the plugin returns another collection type.
			foreach (var permission in (List<object>) FacebookAndroid.getSessionPermissions())
			{
				if (permission.ToString().Equals(DW.A(29720)))
					return EW.A(51913) != 0;
			}
			
			return EW.A(51917) != 0;
		}
		
		protected void SubscribeFacebookEvents()
		{
			// A(Action) also sets this before the coroutine starts; writing it here keeps it in
			// step whenever the flow is entered.
			facebookFlowRunning = EW.A(51921) != 0;
			
			FacebookManager.sessionOpenedEvent += OnFacebookAuthSucceeded;
			FacebookManager.reauthorizationSucceededEvent += OnFacebookAuthSucceeded;
			FacebookManager.loginFailedEvent += OnFacebookAuthFailed;
			FacebookManager.reauthorizationFailedEvent += OnFacebookAuthFailed;
		}
		
		protected void UnsubscribeFacebookEvents()
		{
			facebookFlowRunning = EW.A(51925) != 0;
			
			FacebookManager.sessionOpenedEvent -= OnFacebookAuthSucceeded;
			FacebookManager.reauthorizationSucceededEvent -= OnFacebookAuthSucceeded;
			FacebookManager.loginFailedEvent -= OnFacebookAuthFailed;
			FacebookManager.reauthorizationFailedEvent -= OnFacebookAuthFailed;
		}
		
		protected IEnumerator RequestPublishPermissions()
		{
			// Every exit below calls UnsubscribeFacebookEvents, so the handlers added here are not
			// doubled by the next flow.
			SubscribeFacebookEvents();
			
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Game.AndroidWrappers.E(game.SharedState.Texts.A(DW.A(2218)));
				UnsubscribeFacebookEvents();
				yield break;
			}
			
			if (!FacebookAndroid.isSessionValid())
			{
				// Raised before login so the loop below waits until OnFacebookAuthSucceeded or
				// OnFacebookAuthFailed rewrites it.
				facebookAuthPending = EW.A(61058) != 0;
				FacebookAndroid.loginWithReadPermissions(new[] {DW.A(30365)});
				
				while (facebookAuthPending)
					yield return new WaitForSeconds(TS.SS.YJ.F);
				
				// An extra TS.SS.YJ.E wait after the handler fires, before the session is checked.
				yield return new WaitForSeconds(TS.SS.YJ.E);
				
				// A failed or cancelled login ends the flow without running the callback.
				if (!FacebookAndroid.isSessionValid())
				{
					UnsubscribeFacebookEvents();
					yield break;
				}
			}
			
			// Checked again because the login wait can last long enough for the connection to
			// drop.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				Game.AndroidWrappers.E(game.SharedState.Texts.A(DW.A(2218)));
				UnsubscribeFacebookEvents();
				yield break;
			}
			
			// Publish permission is requested only when cnp finds it missing.
			if (!cnp())
			{
				facebookAuthPending = EW.A(61078) != 0;
				FacebookAndroid.reauthorizeWithPublishPermissions(new[] {DW.A(29720)}, (FacebookSessionDefaultAudience) EW.A(61090));
				
				while (facebookAuthPending)
					yield return new WaitForSeconds(TS.SS.YJ.F);
				
				yield return new WaitForSeconds(TS.SS.YJ.E);
			}
			
			// Runs after the reauthorization wait without checking cnp again, so the callback sees
			// whatever the user chose.
			facebookCallback();
			facebookCallback = null;
			UnsubscribeFacebookEvents();
		}
		
		public void A(Action callback)
		{
			if (!facebookFlowRunning)
			{
				// Calls made while a flow runs are ignored, and their callback never runs.
				facebookCallback = callback;
				facebookFlowRunning = EW.A(51929) != 0;
				game.SharedState.StartCoroutine(RequestPublishPermissions());
			}
		}
		
		/// <summary>
		/// Turns an absolute time from TS.WJ.A() into seconds relative to now: timestamp 100 with
		/// now 130 gives "-30". double.Parse uses the current culture and throws on text that is
		/// not a number.
		/// </summary>
		protected string ToRelativeSeconds(string timestamp)
		{
			var time = double.Parse(timestamp);
			var now = TS.WJ.A();
			
			// The difference is rounded, so 9.4 seconds becomes "9".
			var seconds = Mathf.RoundToInt((float) (time - now));
			var result = seconds.ToString();
			
			return result;
		}
		
		protected string ConvertTimestamps(string messages)
		{
			// Runs at send time, so each message's times reach the server as ages at that moment
			// rather than as device clock values.
			var parts = messages.Split(new[] {TS.SS.YJ.bnv}, StringSplitOptions.RemoveEmptyEntries);
			var result = string.Empty;
			
			foreach (var part in parts)
			{
				var message = ParseMessage(part);
				// Every CreateMessage result holds this time key; a part without it throws
				// KeyNotFoundException.
				message[DW.A(29751)] = ToRelativeSeconds(message[DW.A(29751)]);
				
				// Only game messages carry this second time key.
				if (message.ContainsKey(DW.A(29754)))
					message[DW.A(29754)] = ToRelativeSeconds(message[DW.A(29754)]);
				
				if (result.Length > EW.A(51949))
					result += TS.SS.YJ.bnv;
				
				result += FormatMessage(message);
			}
			
			return result;
		}
		
		protected WWW CreateServerRequest()
		{
			// The signature covers salt, player and data in this order, so the posted data field
			// must be exactly the string that was signed.
			var salt = DW.A(29759);
			var player = game.cmo();
			// Only the oldest entry goes out per request, and it stays first until a response
			// confirms its id. Needs a non-empty list, which RunServerLoop checks through the
			// joined string that QueueMessage keeps in step with it.
			var data = ConvertTimestamps(game.SharedState.UnsentServerMessagesList.First.Value);
			
			var signature = TS.XJ.cmy(salt + player + data);
			
			var form = new WWWForm();
			form.AddField(DW.A(29824), data);
			form.AddField(DW.A(29829), player);
			form.AddField(DW.A(29840), signature);
			
			var url = DW.A(29845);
			var request = new WWW(url, form.data);
			
			return request;
		}
		
		protected IEnumerator RunServerLoop()
		{
			// Example with interval 5 and ping interval 60: twelve idle passes add up to 60
			// seconds, and the next pass with an empty queue adds a ping.
			float interval = TS.SS.YJ.A;
			float pingInterval = TS.SS.YJ.B;
			// idleTime keeps growing while offline, so a ping goes out on the first online pass
			// after a long gap.
			float idleTime = EW.cgr(61122);
			
			while (!serverLoopStopped)
			{
				if (Application.internetReachability != NetworkReachability.NotReachable)
				{
					if (game.SharedState.UnsentServerMessages.Length == 0 && idleTime >= pingInterval)
						QueueMessage(CreatePingMessage());
					
					if (game.SharedState.UnsentServerMessages.Length > EW.A(61126))
					{
						serverRequest = CreateServerRequest();
						// Yielding a WWW resumes the coroutine once the download has finished.
						yield return serverRequest;
						
						// A false result adds a TS.SS.YJ.C back-off before the regular wait.
						if (!ProcessServerResponse())
							yield return new WaitForSeconds(TS.SS.YJ.C);
						
						// Reset after every attempt, whether it succeeded or not.
						idleTime = EW.cgr(61138);
					}
				}
				
				yield return new WaitForSeconds(interval);
				idleTime += interval;
			}
		}
		
		/// <summary>
		/// Inverse of FormatMessage. Values must not contain either separator, or the text no
		/// longer parses back into the same pairs; a repeated key makes Add throw
		/// ArgumentException.
		/// </summary>
		protected Dictionary<string, string> ParseMessage(string text)
		{
			var message = new Dictionary<string, string>();
			var pairs = text.Split(new[] {DW.A(29918)}, StringSplitOptions.RemoveEmptyEntries);
			
			foreach (var pair in pairs)
			{
				// StringSplitOptions.None keeps empty values.
				var keyValue = pair.Split(new[] {DW.A(29925)}, StringSplitOptions.None);
				message.Add(keyValue[EW.A(51985)], keyValue[EW.A(51989)]);
			}
			
			return message;
		}
		
		protected string FormatMessage(Dictionary<string, string> message)
		{
			var result = string.Empty;
			
			foreach (var pair in message)
			{
				// The length check decides when a pair separator goes in front, so none leads the
				// text.
				if (result.Length > EW.A(51997))
					result += DW.A(29918);
				
				result += pair.Key + DW.A(29925) + pair.Value;
			}
			
			return result;
		}
		
		protected Dictionary<string, string> CreateMessage(string type)
		{
			// The first message built after launch is preceded by the session message, which takes
			// the lower id.
			if (!sessionMessageQueued)
				I();
			
			var message = new Dictionary<string, string>();
			
			var id = game.SharedState.NextSendMessageID;
			// Ids only grow, and RemoveConfirmedMessages drops entries whose id the server's count
			// has reached.
			game.SharedState.NextSendMessageID = id + EW.A(52001);
			
			message.Add(DW.A(29932), id.ToString());
			message.Add(DW.A(29751), TS.WJ.A().ToString());
			message.Add(DW.A(29937), type);
			
			return message;
		}
		
		protected string CreatePingMessage()
		{
			// A ping carries only the common fields; RunServerLoop queues it to reach the server
			// after idling.
			var message = CreateMessage(DW.A(29940));
			
			return FormatMessage(message);
		}
		
		public void A(string value1, string value2, string value3, string value4, int amount, string value6)
		{
			var message = CreateMessage(DW.A(29949));
			
			message.Add(DW.A(29986), value1);
			message.Add(DW.A(29993), value2);
			message.Add(DW.A(15505), value3);
			message.Add(DW.A(30000), value4);
			message.Add(DW.A(30011), amount.ToString());
			message.Add(DW.A(30022), value6);
			
			var text = FormatMessage(message);
			
			QueueMessage(text);
		}
		
		public void G()
		{
			// Dropping older state messages first leaves at most one state snapshot in the queue.
			RemoveStateMessages();
			
			var message = CreateMessage(DW.A(30031));
			// The same sum ProcessServerResponse passes to ap after applying a server state.
			var wonMaps = game.SharedState.WonOrderMaps + game.SharedState.WonChaosMaps;
			
			message.Add(DW.A(30058), game.SharedStateManager.A());
			message.Add(DW.A(30067), game.SharedState.PlayerGold.cpm().ToString());
			message.Add(DW.A(30070), game.SharedState.PlayerDiamonds.cpm().ToString());
			message.Add(DW.A(30073), game.SharedState.PlayerStars.cpm().ToString());
			message.Add(DW.A(30076), wonMaps.ToString());
			
			var text = FormatMessage(message);
			
			QueueMessage(text);
		}
		
		protected void RemoveStateMessages()
		{
			var list = game.SharedState.UnsentServerMessagesList;
			
			// The joined string is rebuilt from the surviving entries, keeping it in step with the
			// list.
			game.SharedState.UnsentServerMessages = string.Empty;
			
			for (var node = list.First; node != null;)
			{
				// Read before Remove, because LinkedList removal detaches the node and clears its
				// Next.
				var next = node.Next;
				
				var text = node.Value;
				var message = ParseMessage(text);
				
				if (message[DW.A(29937)].Equals(DW.A(30031)))
					list.Remove(node);
				else
				{
					if (game.SharedState.UnsentServerMessages.Length > EW.A(52005))
						game.SharedState.UnsentServerMessages += TS.SS.YJ.bnv;
					
					game.SharedState.UnsentServerMessages += text;
				}
				
				node = next;
			}
		}
		
		public void A(int wonMaps, float value2, int value3, int value4, string value5, string value6, string value7, string value8)
		{
			var message = CreateMessage(DW.A(30085));
			
			message.Add(DW.A(30076), wonMaps.ToString());
			message.Add(DW.A(30118), value2.ToString());
			message.Add(DW.A(30125), value3.ToString());
			message.Add(DW.A(30136), value4.ToString());
			message.Add(DW.A(30022), value5);
			message.Add(DW.A(30147), value6);
			// Only this value goes through TS.XJ.cmz before queueing.
			message.Add(DW.A(30154), TS.XJ.cmz(value7));
			message.Add(DW.A(30165), value8);
			
			var text = FormatMessage(message);
			
			QueueMessage(text);
		}
		
		public void cob(string value)
		{
			var message = CreateMessage(DW.A(30174));
			
			message.Add(DW.A(30191), value);
			
			var text = FormatMessage(message);
			
			QueueMessage(text);
		}
		
		protected string CreateSessionMessage()
		{
			var message = CreateMessage(DW.A(30200));
			
			message.Add(DW.A(30211), TS.SS.A);
			
			var deviceId = Game.AndroidWrappers.cgj();
			
			message.Add(DW.A(30214), deviceId);
			
			var extra = Game.AndroidWrappers.cgl();
			
			// The extra field is left out when its text is not longer than the EW threshold.
			if (extra.Length > EW.A(52009))
				message.Add(DW.A(30219), extra);
			
			return FormatMessage(message);
		}
		
		protected string CreateGameMessage()
		{
			var message = CreateMessage(DW.A(30226));
			
			// An absolute time, TotalSecondsPlayed before now; ConvertTimestamps later makes it
			// relative, like the creation time.
			message.Add(DW.A(29754), (TS.WJ.A() - game.SharedState.TotalSecondsPlayed).ToString());
			message.Add(DW.A(30239), game.SharedState.Side.ToString());
			message.Add(DW.A(30248), game.SharedState.MapNumber.ToString());
			message.Add(DW.A(30255), game.SharedState.Difficulty.ToString());
			// Picks one of two DW texts from a comparison of LastGame with an EW value.
			message.Add(DW.A(30262), (int) game.SharedState.LastGame != EW.A(52013) ? DW.A(30282) : DW.A(30275));
			
			return FormatMessage(message);
		}
		
		protected string CreateFacebookMessage()
		{
			var message = CreateMessage(DW.A(30291));
			
			// A(string, object) sets FacebookID from the graph response before queueing this
			// message.
			message.Add(DW.A(30308), game.SharedState.FacebookID.ToString());
			message.Add(DW.A(30315), game.SharedState.FacebookEmail);
			
			return FormatMessage(message);
		}
		
		/// <summary>
		/// RemoveConfirmedMessages cuts the joined string by lengths taken from the list, so both
		/// must hold the same entries in the same order.
		/// </summary>
		protected void QueueMessage(string text)
		{
			if (game.SharedState.UnsentServerMessages.Length > EW.A(52017))
				game.SharedState.UnsentServerMessages += TS.SS.YJ.bnv;
			
			game.SharedState.UnsentServerMessages += text;
			game.SharedState.UnsentServerMessagesList.AddLast(text);
		}
		
		public void I()
		{
			// Written before CreateSessionMessage runs, because that goes through CreateMessage,
			// which checks this flag and would otherwise call I() again.
			sessionMessageQueued = EW.A(52021) != 0;
			
			QueueMessage(CreateSessionMessage());
		}
		
		public void J()
		{
			QueueMessage(CreateGameMessage());
		}
		
		protected void QueueFacebookMessage()
		{
			QueueMessage(CreateFacebookMessage());
		}
		
		public void L()
		{
			// The method group A resolves to the (string, object) overload, which handles the
			// graph request's completion.
			if (Application.internetReachability != NetworkReachability.NotReachable && FacebookAndroid.isSessionValid())
				Facebook.instance.graphRequest(DW.A(30328), (HTTPVerb) EW.A(52025), A);
		}
		
		protected void RemoveConfirmedMessages()
		{
			// Counts the characters to cut from the joined string: each removed entry plus one
			// separator.
			var removedLength = EW.A(52033);
			var list = game.SharedState.UnsentServerMessagesList;
			
			while (list.Count > EW.A(52037))
			{
				var text = list.First.Value;
				var message = ParseMessage(text);
				
				var id = int.Parse(message[DW.A(29932)]);
				
				// Entries leave only from the front, in id order, so the first unconfirmed entry
				// stops the scan.
				if (id <= game.SharedState.ServerReceivedMessagesCount)
				{
					list.RemoveFirst();
					removedLength += text.Length + TS.SS.YJ.bnv.Length;
				}
				else
					break;
			}
			
			// Example: entries "abc" and "de" with a one-character separator join to six
			// characters; confirming the first gives 4, and Substring(4) leaves "de". Confirming
			// both would give 7 against a length of 6, so an empty list clears the string instead.
			if (list.Count == 0)
				game.SharedState.UnsentServerMessages = string.Empty;
			else if (removedLength > EW.A(52041))
				game.SharedState.UnsentServerMessages = game.SharedState.UnsentServerMessages.Substring(removedLength);
		}
		
		public void A(char rewardType, int amount)
		{
			// Kept until a response brings a larger reward counter; a second call before then
			// replaces the first.
			pendingRewardType = rewardType;
			pendingRewardAmount = amount;
		}
		
		protected bool ProcessServerResponse()
		{
			// The result drives RunServerLoop's back-off; the early returns cover an unfinished
			// request, a transport error and one specific whole-response text.
			if (serverRequest == null || !serverRequest.isDone)
				return EW.A(52045) != 0;
			
			if (serverRequest.error != null)
				return EW.A(52049) != 0;
			
			var response = serverRequest.text;
			
			if (response.Equals(DW.A(30376)))
				return EW.A(52053) != 0;
			
			// Each line is checked against every known key rather than stopping at the first
			// match, so when a key repeats, the later line's value wins.
			var lines = Regex.Split(response, DW.A(30381));
			
			foreach (var line in lines)
			{
				var parts = Regex.Split(line, DW.A(27244));
				
				if (string.Equals(parts[EW.A(52061)], DW.A(30392)))
					serverVersion = parts[EW.A(52065)];
				
				if (string.Equals(parts[EW.A(52069)], DW.A(30407)))
					serverNotice = parts[EW.A(52073)];
				
				if (string.Equals(parts[EW.A(52077)], DW.A(30428)))
					serverDetails = parts[EW.A(52081)];
				
				if (string.Equals(parts[EW.A(52085)], DW.A(30439)))
				{
					var counter = int.Parse(parts[EW.A(52089)]);
					
					if (counter > lastRewardCounter)
					{
						if (pendingRewardAmount > EW.A(52093))
						{
							game.A(pendingRewardType, pendingRewardAmount);
							
							pendingRewardType = (char) EW.A(52097);
							pendingRewardAmount = EW.A(52101);
						}
						
						// Recorded even when no reward is pending, so a reward stored later waits
						// for the next increase.
						lastRewardCounter = counter;
					}
				}
				
				if (string.Equals(parts[EW.A(52105)], DW.A(30444)))
				{
					var state = parts[EW.A(52109)];
					
					if (state.Length > EW.A(52113))
					{
						string checkedState;
						
						// The state is applied, announced and its won maps passed to ap only when
						// TS.XJ.A returns false.
						if (!TS.XJ.A(state, out checkedState))
						{
							game.SharedStateManager.A(state);
							Game.AndroidWrappers.E(game.SharedState.Texts.A(DW.A(30461)));
							
							var wonMaps = game.SharedState.WonChaosMaps + game.SharedState.WonOrderMaps;
							Game.AndroidWrappers.ap(wonMaps);
						}
					}
				}
				
				if (string.Equals(parts[EW.A(52117)], DW.A(30498)))
					serverTime = DateTime.ParseExact(parts[EW.A(52121)], DW.A(30519), CultureInfo.InvariantCulture).ToBinary();
				
				// Only a changed end time marks the offer for the conversion below.
				if (string.Equals(parts[EW.A(52125)], DW.A(30558)) && !offerEndTime.Equals(parts[EW.A(52129)]))
				{
					offerEndTime = parts[EW.A(52133)];
					offerUpdatePending = EW.A(52137) != 0;
				}
				
				if (string.Equals(parts[EW.A(52141)], DW.A(30583)))
				{
					try
					{
						// A count that fails to parse is ignored, but RemoveConfirmedMessages
						// still runs with the previous count.
						game.SharedState.ServerReceivedMessagesCount = int.Parse(parts[EW.A(52145)]);
						// Keeps new ids above the confirmed count: with 40 confirmed and a local
						// next id of 35, the next id moves to 40 plus the EW step, since an id at
						// or below the count would be removed as already confirmed.
						game.SharedState.NextSendMessageID = Math.Max(game.SharedState.NextSendMessageID, game.SharedState.ServerReceivedMessagesCount + EW.A(52149));
					}
					catch (Exception)
					{}
					
					RemoveConfirmedMessages();
				}
				
				if (!string.Equals(parts[EW.A(52153)], DW.A(30600)))
					continue;

				game.SharedState.PlayerID = parts[EW.A(52157)];
			}
			
			try
			{
				// Versions compare as decimal numbers, so "1.10" parses as 1.1 and counts lower
				// than "1.9"; a version that fails to parse sends control to the catch.
				var latestVersion = float.Parse(serverVersion);
				var currentVersion = float.Parse(TS.SS.A);
				
				newerVersionAvailable = latestVersion > currentVersion;
						
				if (offerUpdatePending && serverTime != 0 && offerEndTime.Length > EW.A(52165))
				{
					var offerEnd = DateTime.ParseExact(offerEndTime, DW.A(30519), CultureInfo.InvariantCulture);
					// Moves the offer end from the server clock to the local clock: a server time
					// of 12:00 and an end of 14:30 leave 2.5 hours, so with a local clock of 11:55
					// the offer runs until 14:25 local.
					var remaining = offerEnd - cnl();
					var validUntil = DateTime.Now + remaining;
					
					game.SharedState.TrippleOfferValidUntil = validUntil.ToBinary();
					offerUpdatePending = EW.A(52169) != 0;
				}
			}
			catch (Exception)
			{
				// A parse failure reports failure to RunServerLoop, and offerUpdatePending stays
				// set for the next response.
				return EW.A(52173) != 0;
			}
			
			return EW.A(52177) != 0;
		}
		
		public bool cnw()
		{
			// Updated by each response that gets as far as the version comparison.
			return newerVersionAvailable;
		}
		
		public string coa()
		{
			return serverVersion;
		}
		
		public string cod()
		{
			return serverNotice;
		}
		
		/*
		 * The names Game and Shop call these by (as ServerCommunications).
		 */
		/// <summary>
		/// Completion of L()'s graph request for the player's profile: keeps its id and email, then
		/// queues the Facebook message. An error or a result that is no profile changes nothing.
		/// </summary>
		public void A(string error, object result)
		{
			var profile = result as Dictionary<string, object>;
			if (error != null || profile == null)
				return;
			
			object value;
			// Each key updates its field only when present; the Facebook message is queued either
			// way, with whatever the fields then hold.
			if (profile.TryGetValue("id", out value))
				game.SharedState.FacebookID = value.ToString();
			if (profile.TryGetValue("email", out value))
				game.SharedState.FacebookEmail = value.ToString();
			
			QueueFacebookMessage();
		}
		
		/// <summary>A log line for the server: the one-value message cob queues.</summary>
		public void CreateLogMessage(string details)
		{
			cob(details);
		}
		
		public void LogEvent(string value1, string value2, string value3, string value4, int amount, string value6)
		{
			A(value1, value2, value3, value4, amount, value6);
		}
		
		/// <summary>True while Facebook publishing is granted (cnp), which posting stories needs.</summary>
		public bool IsActive()
		{
			return cnp();
		}
		
		/// <summary>On pause or quit the server gets the current state (G).</summary>
		public void HandlePause()
		{
			G();
		}
		
		/// <summary>
		/// Ends the server loop on quit (A). Messages not yet confirmed stay in SharedState's queue,
		/// which is saved, and go out next session.
		/// </summary>
		public static void Flush()
		{
			// RunServerLoop sees the change only at its next loop check, so a request already in
			// flight is still processed.
			A();
		}
		
		/// <summary>The gifts the server sent, as its details line holds them (cnm).</summary>
		public string GetGiftData()
		{
			return cnm();
		}
	}
}
