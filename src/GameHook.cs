/// <summary>
/// The stage context under the name EndCampaignScreen gives it: A.AC derives from it, so
/// Stage.A and Stage.C pass their AC on to Initialize and UpdateFrame.
/// </summary>
public class GameHook
{
}
