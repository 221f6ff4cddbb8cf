using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One gem pack of the shop, at the same index as its id in InAppIDs.
/// </summary>
[System.Serializable]
public class GemsProduct
{
    public int count;
    public float price;
}

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Both names are used for the one instance.
    /// </summary>
    public static LevelManager THIS, Instance;

    public GemsProduct[] gemsProducts;
    public string[] InAppIDs;
    public List<SpecialPackValues> InApp_SpecialPackValues;
    public Text mapPercentage;

    void Awake()
    {
        THIS = this;
        Instance = this;
    }
}
