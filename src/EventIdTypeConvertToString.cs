/// <summary>
/// The ids of the tutorial's progress events, sent with FlurryPluginWrapper.TutorialTag through
/// Game.SendLeaveEvent. They are the game's hidden strings: nothing in the code gives them, so each
/// is null.
/// </summary>
public static class EventIdTypeConvertToString
{
	public static string hk, jk, kk, lk, mk, nk, ok, pk, qk, rk, sk, tk, wk, xk, yk, zk, ak, gb;
}
