using UnityEngine;

/// <summary>
/// Keeps the traffic to level 10: outside it the object hides itself at Start.
/// </summary>
public class TrafficOnInLev10 : MonoBehaviour
{
    public int selectedLevel_Prefs;

	// Use this for initialization
	void Awake ()
    {
        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
    }

    void Start()
    {
        if (selectedLevel_Prefs != 10)
        {
            gameObject.SetActive(false);
        }
    }
	

}
