/*
 * Serializable settings for one special in-app pack: item and booster quantities, a purchase cap,
 * and the product id plus reference price id that the popup compares to compute its discount.
 */
using System;

[Serializable]
public class SpecialPackValues //For creating a list of inApp special offer parameters
{
    public bool sp_InApp_active;
    public string unique_index;
    public string packName;
    public int MaxCount;
    public int gems;
    public int bomb;
    public int hand;
    public int random_color;
    public int stripes;
    public int colorful_bomb;
    public int extraMoves;
    public int packages;

    public int extraTime;
    public string ProductID;
    public string Ref_PriceID;
}
