using UnityEngine;

using UnityEngine.UI;



/// <summary>
/// The store's planes. The arrays hold one entry per plane, in the same order: the plane, its price
/// Text, its accessories and its price. The pref "plane_<index>" is 1 once that plane is owned, and
/// "selected_plane" holds the chosen plane's index.
/// </summary>
public class Store_Manager : MonoBehaviour
{
    public static Store_Manager instance;
    public GameObject[] planes, plane_acessaries;
    public Text[] plane_price_texts;
    public int[] plane_prices;


    void Awake()
    {
        instance = this;
    }


    /// <summary>
    /// Shows each plane's price, or nothing for an owned plane.
    /// </summary>
    public void plane_price_refresh()
    {
        for (int i = 0; i < planes.Length; i++)
        {
            if (PlayerPrefs.GetInt("plane_" + i) == 1)
            {
                plane_price_texts[i].text = string.Empty;
            }
            else
            {
                plane_price_texts[i].text = "Plane Price : " + plane_prices[i];
            }
        }
    }

    public void active_plane_acessaries()
    {
        for (int i = 0; i < planes.Length; i++)
        {
            plane_acessaries[i].SetActive(i == PlayerPrefs.GetInt("selected_plane"));
        }
    }

    public void enable_plane_OnBack()
    {
        for (int i = 0; i < planes.Length; i++)
        {
            planes[i].SetActive(i == PlayerPrefs.GetInt("selected_plane"));
        }
    }
}
