// Stands in for the device's app store (its in-app billing service), which cannot be had here.
// No payment is ever taken: every purchase is answered unpaid, unless a test has set the answer
// itself through Answer.
using System;

/// <summary>
/// Answers each purchase request at once with a status and the product id asked for. Status 0 is a
/// completed payment (the only status Game.HandlePurchaseResponse counts as success); Unpaid is
/// what the stand-in answers unless a test sets Answer.
/// </summary>
public static class AppStore
{
	public const int Paid = 0;
	public const int Unpaid = 1;

	/// <summary>
	/// The status the next requests are answered with. Only a test's own call changes it.
	/// </summary>
	public static int Answer = Unpaid;

	/// <summary>
	/// The product id of the last request, or null before the first one.
	/// </summary>
	public static string LastProductId;

	public static void Purchase(string productId, Action<int, string> respond)
	{
		LastProductId = productId;
		respond(Answer, productId);
	}
}
