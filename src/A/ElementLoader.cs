/*
 * Provides static helpers for wiring up the UI. FindComponent looks up a GameObject by name and
 * returns its component of type T, or null when either the object or the component is absent. The
 * InitTextures overloads prepare every listed texture field of one panel's element set. Some
 * fields get an instance call to A and others are passed to the static FastTexture.A.
 */
using System;
using UnityEngine;

namespace A
{
	public sealed class ElementLoader
	{
		//=====================================
		public ElementLoader()
		{
		}

		public static T FindComponent<T>(string name) where T : UnityEngine.Component
		{
			T result;
			// GameObject.Find only returns active objects, so an inactive one gives null here.
			var obj = UnityEngine.GameObject.Find(name);
			if (obj == null)
			{
				return null;
			}
			var component = obj.GetComponent<T>();
			// Casting to UnityEngine.Object uses Unity's equality, under which a destroyed
			// component also compares equal to null.
			if ((UnityEngine.Object)component == (UnityEngine.Object)null)
			{
				return null;
			}
			result = component;
			return result;
		}

		public static T FindComponent<T>(string name, ESide side) where T : UnityEngine.Component
		{
			T result;
			// The side is placed in front of the name through its enum ToString, so the object
			// looked for is named by the side followed by name.
			GameObject obj = GameObject.Find(side + name);
			if (obj == null)
			{
				return null;
			}
			T component = obj.GetComponent<T>();
			if ((UnityEngine.Object)component == (UnityEngine.Object)null)
			{
				return null;
			}
			result = component;
			return result;
		}

		public static void InitTextures(CommonElements elements)
		{
			// An instance call on a null field throws NullReferenceException, so every listed
			// field must be assigned before this runs.
			elements.m_texBtnLong.A();
			elements.m_texBtnPay.A();
			elements.m_texBtnPayDisabled.A();
			elements.m_texBtnX.A();
			elements.m_texContextHelp.A();
			FastTexture.A(elements.m_texCurrency);
			elements.m_texPanelBackground.A();
			elements.m_texTitleBackground.A();
			elements.m_texBtnGreat.A();
		}

		public static void InitTextures(LoginPanelElements elements)
		{
			elements.m_texConnectedFacebook.A();
			elements.m_texConnectedTwitter.A();
			elements.m_texDiamond.A();
			elements.m_texLoginFacebook.A();
			elements.m_texLoginTwitter.A();
			elements.m_texPic.A();
			elements.m_texShield.A();
			elements.m_texSmile.A();
		}

		public static void InitTextures(DailyRewardPanelElements elements)
		{
			FastTexture.A(elements.m_texDayMarkers);
			elements.m_texRewardGirl.A();
		}

		public static void InitTextures(ShopElements elements)
		{
			// Every shop texture goes through the static FastTexture.A; none gets an instance
			// call.
			FastTexture.A(elements.m_texBigUpgradeIcons);
			FastTexture.A(elements.m_texShopItemPics);
			FastTexture.A(elements.m_texShopTextures);
			FastTexture.A(elements.m_texSmallUpgradeIcons);
		}

		public static void InitTextures(MissionsPanelElements elements)
		{
			FastTexture.A(elements.m_texMissionProgressPics);
			FastTexture.A(elements.m_texMissionsPanelPics);
		}

		public static void InitTextures(SharedPanelsElements elements)
		{
			FastTexture.A(elements.m_texBattleResourcesPics);
			FastTexture.A(elements.m_texCurrencyBarPics);
			FastTexture.A(elements.m_texPowerupPics);
			FastTexture.A(elements.m_texPowerupsPanelPics);
			FastTexture.A(elements.m_texPurchasePanelPics);
			elements.m_texGiftPic.A();
			elements.m_texSpecialOfferTimerBox.A();
		}

		public static void InitTextures(MarketplaceElements elements)
		{
			FastTexture.A(elements.m_texAllMarketplaceItems);
			FastTexture.A(elements.m_texAllMarketplacePriceTags);
			elements.m_texMarketplaceItemLocked.A();
			elements.m_texMarketplacePanel.A();
		}

		public static void InitTextures(TutorialElements elements)
		{
			FastTexture.A(elements.m_texNarrators);
			FastTexture.A(elements.m_texTextBoxes);
			elements.m_texHandFloating.A();
			elements.m_texHandTouching.A();
			elements.m_texOrderArrow.A();
			elements.m_texSkip.A();
			elements.m_texFastFwd.A();
		}
	}
}
