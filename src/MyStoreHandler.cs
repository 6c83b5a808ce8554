using UnityEngine;

/// <summary>
/// Car shop: the cost of each car is set in the scene, indexed by car id; the coins are kept in
/// PlayerPrefs under "TotalCoins".
/// </summary>
public class MyStoreHandler : MonoBehaviour
{
    public static MyStoreHandler myStoreInstance;

    public int[] carCost;   // cost of each car, by its id.

    void Awake()
    {
        myStoreInstance = this;
    }

    public int returnCostOfProduct(int productId)
    {
        return carCost[productId];
    }

    public int getTotalCoins()
    {
        return PlayerPrefs.GetInt("TotalCoins", 0);
    }

    public void setTotalCoins(int coins)
    {
        PlayerPrefs.SetInt("TotalCoins", coins);
    }
}
