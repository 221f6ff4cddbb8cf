/*
 * Signs the player in and out of Facebook and keeps PlayerPrefs "OnfirstLogin" and the map's
 * buttons, reached through UISettingsMap.instance, in step with the result. Awake must run before
 * either call so Instance is set.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

public class SocialController : MonoBehaviour
{
    public static SocialController Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Once logged in, stores "OnfirstLogin" 1 and shows the logout buttons.
    /// </summary>
    public void LoginToFacebook()
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, delegate
        {
            if (FB.IsLoggedIn)
            {
                PlayerPrefs.SetInt("OnfirstLogin", 1);
                UISettingsMap.instance.FacebookInteractions(true);
            }
        });
    }

    public void FBLogout()
    {
        FB.LogOut();
        // Unlike login, logout writes 0 and switches the buttons at once, without checking
        // FB.IsLoggedIn afterwards.
        PlayerPrefs.SetInt("OnfirstLogin", 0);
        UISettingsMap.instance.FacebookInteractions(false);
    }
}
