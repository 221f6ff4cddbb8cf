/*
 * Serializable data holder pairing an avatar GameObject with an int and a string id.
 */
using UnityEngine;

[System.Serializable]
public class FacebookMapAvatars
{
    public GameObject avatar;
    public int positions;
    public string fbid;
}
