using UnityEngine;

/// <summary>
/// Main menu: brings back the saved volumes, plays the menu music and opens the vehicle showroom
/// for an unlocked level.
/// </summary>
public class Menus_Script_Handler : MonoBehaviour
{
    public static Menus_Script_Handler msh;

    public GameObject loadingScreenObject;
    public VehicleSelection_Handler vehicleSelection;

    void Awake()
    {
        msh = this;
    }

    void Start()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.set_AudioListinerVolume(PlayerPrefs.GetFloat("savedVolume", 1));
            SoundManager_Script._instance.set_AudioListinerMusic(PlayerPrefs.GetFloat("savedMusicVolume", 1));
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.mmSound);
        }
    }

    // a level above "unlockLevel" is locked and changes nothing.
    public void level_button_pressed(int levelNumber)
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        if (levelNumber <= PlayerPrefs.GetInt("unlockLevel", 1))
        {
            PlayerPrefs.SetInt("Selected_level", levelNumber);
            vehicleSelection.vehicleSelectionObject.SetActive(true);
            vehicleSelection.initializeData();
        }
    }
}
