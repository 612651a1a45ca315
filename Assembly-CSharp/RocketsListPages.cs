using System;
using UnityEngine;

/// <summary>
/// The rockets of the selection popup: each one's price, and which ones the user owns.
/// </summary>
[Serializable]
public class RocketsListPages : MonoBehaviour
{
    public GameObject[] Rockets;
    public int[] RocketsPrice;

    /// <summary>
    /// A rocket saved in UserRocketsList as "|NAME|" is owned; the others keep their scene tag.
    /// </summary>
    public void Start()
    {
        string UserRocketsList = PlayerPrefs.GetString("UserRocketsList");
        foreach (GameObject Rocket in Rockets)
        {
            if (UserRocketsList.Contains("|" + Rocket.name + "|")) Rocket.tag = "OwnRocket";
        }
    }

    /// <summary>
    /// Saves the named rocket's price in BuyRocketPrice, where RocketSelect reads it; an unknown
    /// name saves 0.
    /// </summary>
    public void RocketPriceCheck(string RocketName)
    {
        int Price = 0;
        for (int i = 0; i < Rockets.Length; i++)
        {
            if (Rockets[i].name == RocketName) Price = RocketsPrice[i];
        }
        PlayerPrefs.SetInt("BuyRocketPrice", Price);
    }
}
