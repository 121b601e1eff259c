using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs, and the speed the balance starts the game at.
/// </summary>
public class PlayerPrefsController
{
    public const int CITIES_COUNT = 10;

    /// <summary>
    /// 1 starts the game fast-forwarded; set from the game balance.
    /// </summary>
    public static int defaultFastFoward = 0;

    static bool[] citiesConquered;

    public static int playerWave
    {
        get { return PlayerPrefs.GetInt("playerWave", 1); }
        set { PlayerPrefs.SetInt("playerWave", value); }
    }

    public static int promoAdClickCount
    {
        get { return PlayerPrefs.GetInt("promoAdClickCount"); }
        set { PlayerPrefs.SetInt("promoAdClickCount", value); }
    }

    public static bool iapBuyedSended
    {
        get { return PlayerPrefs.GetInt("iapBuyedSended") == 1; }
        set { PlayerPrefs.SetInt("iapBuyedSended", value ? 1 : 0); }
    }

    /// <summary>
    /// Read from PlayerPrefs on first use; changes are kept by SaveCitiesConquered.
    /// </summary>
    public static bool[] CitiesConquered
    {
        get
        {
            if (citiesConquered == null)
            {
                citiesConquered = new bool[CITIES_COUNT];
                for (int i = 0; i < CITIES_COUNT; ++i)
                    citiesConquered[i] = PlayerPrefs.GetInt("cityConquered" + i) == 1;
            }

            return citiesConquered;
        }
    }

    public static void SaveCitiesConquered()
    {
        for (int i = 0; i < CitiesConquered.Length; ++i)
            PlayerPrefs.SetInt("cityConquered" + i, CitiesConquered[i] ? 1 : 0);
    }
}
