using UnityEngine;

/// <summary>
/// Setting the object active from its own Start has no effect, because Start only runs once the
/// object is already active.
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
        if (selectedLevel_Prefs == 10)
        {
            gameObject.SetActive(true);
        }
    }
	

}
