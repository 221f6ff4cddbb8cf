/*
 * Controls the Facebook login and logout buttons on the map and in settings, and routes their taps
 * to SocialController. Which buttons are visible follows the OnfirstLogin value in PlayerPrefs
 * rather than the live login state. A login tap starts a Facebook login, or when already logged in
 * goes through a confirmation dialog before logging out. Each action sets a flag that a coroutine
 * clears one second later.
 */
using Facebook.Unity;
using System.Collections;
using System.Collections.Generic;
using TheNextFlow.UnityPlugins;
using UnityEngine;
using UnityEngine.UI;


public class UISettingsMap : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the most recently awakened instance, giving static access to
    /// FacebookInteractions.
    /// </summary>
    public static UISettingsMap instance;
    public GameObject facebookButton, facebookLogoutButton, facebookButtonSettings, facebookLogoutButtonSettings;

    bool loginClicking, logoutClicking;

    void Awake()
    {
        instance = this;
    }


    void OnEnable()
    {
        FacebookInteractions(FB.IsLoggedIn);
    }


    public void FacebookInteractions(bool fblogin)
    {
        facebookButton.SetActive(false);
        facebookLogoutButton.SetActive(false);
        facebookButtonSettings.SetActive(false);
        facebookLogoutButtonSettings.SetActive(false);
        // All four buttons are hidden first, then one pair is shown: the logout pair when the
        // stored value is 1, the login pair for any other value, including a missing key that
        // reads as 0.
        if (PlayerPrefs.GetInt("OnfirstLogin") == 1)
        {
            facebookLogoutButton.SetActive(true);
            facebookLogoutButtonSettings.SetActive(true);
        }
        else
        {
            facebookButton.SetActive(true);
            facebookButtonSettings.SetActive(true);
        }
    }

    IEnumerator ResetLoginClicking()
    {
        yield return new WaitForSeconds(1f);
        loginClicking = false;
    }

    IEnumerator ResetLogoutClicking()
    {
        yield return new WaitForSeconds(1f);
        logoutClicking = false;
    }


    public void FB_LoginClick()
    {
        // The early return needs both flags set, so a repeat login tap within one second still
        // goes through unless a logout was also confirmed in that time.
        if (loginClicking && logoutClicking)
            return;
        loginClicking = true;
        StartCoroutine(ResetLoginClicking());

        if (Application.internetReachability==NetworkReachability.NotReachable)
        {
            MobileNativePopups.OpenAlertDialog("Network", "No Internet Access", "OK", delegate
            {
                Debug.Log("Accept was pressed");
            });
        }
        else
        {

            if (!FB.IsLoggedIn)
            {
                SocialController.Instance.LoginToFacebook();
            }
            else
            {
                FBLogOut();
            } 
        }
    }


    public void FBLogOut()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            MobileNativePopups.OpenAlertDialog("Network", "No Internet Access", "OK", delegate
            {
                Debug.Log("Accept was pressed");
            });
        }
        else
        {

            MobileNativePopups.OpenAlertDialog("Facebook Logout", "Are you sure!..Want to logout from Facebook", "Logout", "Cancel", delegate
            {
                // The flag is checked inside the confirm callback, so a second confirmation within
                // one second does not call FBLogout again; Cancel does nothing.
                if (logoutClicking)
                    return;
                logoutClicking = true;
                StartCoroutine(ResetLogoutClicking());
                SocialController.Instance.FBLogout();
            }, delegate
            {
            });
        }
    }

}
