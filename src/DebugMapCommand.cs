/*
 * Debug commands that mark cities as conquered or released in
 * PlayerPrefsController.CitiesConquered and save after each change, plus one command that writes
 * each visible city's number onto its map label. The range and all-cities loops start at index 1,
 * so they never change entry 0.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DebugMapCommand", menuName = "Debug/Commands/DebugMapCommand", order = 100)]
public class DebugMapCommand : AbstractCommanderHolder
{
	public override void Init()
	{
		
	}

	public void CMD_ConquerCity(int cityIndex)
	{
		PlayerPrefsController.CitiesConquered[cityIndex] = true;
		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ConquerCitiesTo(int cityIndex)
	{
		// Clamp caps the end of the loop at the array length, and the end itself is excluded: with
		// 10 cities, cityIndex 4 sets indexes 1 to 3, and 50 sets 1 to 9.
		for (int i = 1; i < Mathf.Clamp(cityIndex, 1, PlayerPrefsController.CitiesConquered.Length); ++i)
		{
			PlayerPrefsController.CitiesConquered[i] = true;
		}

		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ConquerAllCities()
	{
		for (int i = 1; i < PlayerPrefsController.CitiesConquered.Length; ++i)
		{
			PlayerPrefsController.CitiesConquered[i] = true;
		}

		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ReleaseCity(int cityIndex)
	{
		PlayerPrefsController.CitiesConquered[cityIndex] = false;

		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ReleaseCitiesTo(int cityIndex)
	{
		// Uses the same clamped, end-excluded range as the conquer loop.
		for (int i = 1; i < Mathf.Clamp(cityIndex, 1, PlayerPrefsController.CitiesConquered.Length); ++i)
		{
			PlayerPrefsController.CitiesConquered[i] = false;
		}

		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ReleaseAllCities()
	{
		for (int i = 1; i < PlayerPrefsController.CitiesConquered.Length; ++i)
		{
			PlayerPrefsController.CitiesConquered[i] = false;
		}

		PlayerPrefsController.SaveCitiesConquered();
	}

	public void CMD_ShowCityIndexes()
	{
		var mapGO = GameObject.Find("MapController");

		if (mapGO != null)
		{
			MapController mapController = mapGO.GetComponent<MapController>();

			if (mapController != null)
			{
				for (int i = 0; i < mapController.citiesArray.Length; ++i)
				{
					if (mapController.citiesArray[i].isVisible)
					{
						// Labels show CityIndex plus one, so city index 0 reads as 1.
						mapController.citiesArray[i].labelText.text = (mapController.citiesArray[i].CityIndex + 1).ToString();
					}
				}
			}
		}
	}
}
