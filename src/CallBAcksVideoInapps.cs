/*
 * Turns the outcomes of rewarded videos, in-app purchases, rotation ads and promo codes into game
 * effects. Video results branch on GirlGameConfigs.currentRewardDetrails, so that value has to be
 * set before the video is shown, and coin rewards go through AddCoinsCallBack. Purchases are
 * matched by product id against skus slots 0 to 3 and then discountID, with lives kept in
 * PlayerPrefs under "Lives". Promo activation records a flag in PlayerPrefs so a code can only pay
 * out once.
 */
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine;

public class CallBAcksVideoInapps :MonoBehaviour{

    /// <summary>
    /// The parameter defaults to true, so a call with no argument counts as fully watched, while
    /// false only shows a toast.
    /// </summary>
    public void VideoWatchedCallBacks(bool watchedFully = true)
    {
        Debug.LogError("VideoWatchedCallBacks=" + watchedFully);
        if (!watchedFully)
        {
            GirlGameConfigs.jarToast("Not rewarded..!");
            return;
        }

        // For example, with videoRewardCoinsToAdd at 50, none grants 50 and videoRewardCoinsDouble
        // grants 100.
        if (GirlGameConfigs.currentRewardDetrails == GTARewardType.none)
        {
            AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd);
        }
        else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble)
        {
            AddCoinsCallBack(GirlGameConfigs.mee.videoRewardCoinsToAdd * 2);
            // The popup is closed only when an instance exists.
            if (WatchVideoPop.Instance)
                WatchVideoPop.Instance.CloseMe();
        }
        else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockWeapon)
        {
        }
        else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.unlockmissions)
        {

        }
        else if (GirlGameConfigs.currentRewardDetrails == GTARewardType.fullhealthresume)
        {
            GameManager.instance.AfterSaveMeVideo();
        }
    }

    public void InappSuccessCallBacks(Prime31.GooglePurchase purchase)
    {

        Debug.LogError("InappSuccessCallBacks");
        // Slot 0 removes ads, storing the flag under NoAdsDone for later launches and setting
        // no4Popups for this session.
        if (purchase.productId == GirlGameConfigs.mee.skus[0])
        {
            Debug.Log("Removed Ads.done.");
            PlayerPrefs.SetString(GirlGameConfigs.NoAdsDone, "true");
            GirlGameConfigs.no4Popups = true;
        }
        else if (purchase.productId == GirlGameConfigs.mee.skus[1])
        {
            Debug.Log("Unlock your product here");
            // GetInt gives 0 for a missing key, so a first purchase leaves 10 lives, and Save
            // writes the new value at once.
            int lives = PlayerPrefs.GetInt("Lives");
            PlayerPrefs.SetInt("Lives", lives + 10);
            PlayerPrefs.Save();
        }
        else if (purchase.productId == GirlGameConfigs.mee.skus[2])
        {
            Debug.Log("Unlock your product here");
            int lives = PlayerPrefs.GetInt("Lives");
            PlayerPrefs.SetInt("Lives", lives + 25);
            PlayerPrefs.Save();
        }
        else if (purchase.productId == GirlGameConfigs.mee.skus[3])
        {
            Debug.Log("Unlock your product here");
            int lives = PlayerPrefs.GetInt("Lives");
            PlayerPrefs.SetInt("Lives", lives + 5000);
            PlayerPrefs.Save();
        }
        else if (purchase.productId == GirlGameConfigs.discountID)
        {
            Debug.Log("Unlock Pro.done............Discount Rewards hear");
        }
    }


#region ShowRoation


    public void showRotationAds_Start()
    {
        Debug.Log("showRotationAds_Start=" + GirlGameConfigs.currentPageType);
        
    }

    public void showRotationAds_End()
    {
        Debug.Log("showRotationAds_End = " + GirlGameConfigs.currentPageType);
    }

#endregion ShowRoation
    public void AddCoinsCallBack(int addedcoins)
    {
        GirlGameConfigs.jarToast("Coins added... " + addedcoins);
        GirlGameConfigs.jarToast("Developer pls check Not Implemented AddCoins method in CallBacks Class");
        
    }

    public void onPromoCodeCallBack(string dataa)
    {
        if (dataa == "yes")
        {
            // The key stays empty until the first activation, so a second "yes" gets the
            // already-used toast.
            if (String.IsNullOrEmpty(PlayerPrefs.GetString("IsPromocodeUsed", string.Empty)))
			{
				PlayerPrefs.SetString("IsPromocodeUsed", "Used");
				GirlGameConfigs.jarToast("Successfully Promo Code activated..!");
				AddCoinsCallBack(0);
			}
            else
            {
                GirlGameConfigs.jarToast("Promo Code already used..!");
            }
           
        }
        else
        {
            GirlGameConfigs.jarToast("Promo Code Invalid..!");
        }

		
        // This check runs apart from the one above, so this value first gets the invalid toast and
        // then sets UnlockedL to 550.
        if (dataa == "PROMO_CODE_PLACEHOLDER")
            {
                PlayerPrefs.SetInt("UnlockedL", 550);
                GirlGameConfigs.jarToast("All Level Unlocked...Go to menu and come back..");
            }
    }
}
