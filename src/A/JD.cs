using UnityEngine;

namespace A
{
	/// <summary>
	/// ElementLoader under the name the stages call it: finds a side's panel elements and prepares
	/// their textures.
	/// </summary>
	public static class JD
	{
		public static T A<T>(string name, ESide side) where T : Component
		{
			return ElementLoader.FindComponent<T>(name, side);
		}

		public static void A(CommonElements elements)
		{
			ElementLoader.InitTextures(elements);
		}

		public static void A(LoginPanelElements elements)
		{
			ElementLoader.InitTextures(elements);
		}

		public static void A(DailyRewardPanelElements elements)
		{
			ElementLoader.InitTextures(elements);
		}

		public static void A(MissionsPanelElements elements)
		{
			ElementLoader.InitTextures(elements);
		}

		public static void A(SharedPanelsElements elements)
		{
			ElementLoader.InitTextures(elements);
		}

		public static void A(ShopElements elements)
		{
			ElementLoader.InitTextures(elements);
		}
	}
}
