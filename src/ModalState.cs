/// <summary>
/// Whether a modal dialog is up in front of the dialogs. Nothing in the code opens one, so it
/// stays false until something sets Showing.
/// </summary>
public static class ModalState
{
	public static bool Showing;

	public static bool IsShowing()
	{
		return Showing;
	}
}
