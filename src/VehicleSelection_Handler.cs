/*
 * Runs the vehicle showroom. shownId indexes the parallel arrays cameraLookAt_ZAxis, vehicleStats,
 * colorPicker and vehicleRev, and the arrows move it by one while tweening the selection camera
 * along z to that vehicle. Lock state lives in PlayerPrefs keys "Car" plus the id and is paid for
 * with MyStoreHandler coins. Vehicle 0 is never checked, so it is always selectable. A first
 * select opens the vehicle's color picker; a later one saves selectedCar and loads scene 2 after
 * two seconds. initializeData sets the buttons and the scenery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class VehicleSelection_Handler : MonoBehaviour
{
    public int shownId; // to keep track of which car is being shown currently.
    /// <summary>
    /// This array's length sets the last index the right arrow can reach, so the other per-vehicle
    /// arrays need at least as many entries.
    /// </summary>
    public float[] cameraLookAt_ZAxis;  // distances for each car.

    public GameObject rightButton;
    public GameObject leftButton;
    public GameObject vehicleSelection_Cam;
    public GameObject selectButton;

    public GameObject carLocked;       // locked stamp cross,coin value.
    public GameObject unlockButton;    // only when car is locked.
    public GameObject insufficientCoins;
    public GameObject videoCoins;
    public GameObject unlockCarsOnly;
    public GameObject coinBar;

    public GameObject vehicleSelectionObject;

    public bool showStats;
    public bool inColorPicker;
    public GameObject[] vehicleStats;
    public GameObject[] colorPicker;
    public GameObject[] vehicleRev;

    public GameObject mountains;
    public GameObject City;
    public int selectedLevel_Prefs;

    public Material citySkybox, MountainSkybox;

    public void initializeData()
    {
        ConsoliPELDERIXUtills.hideBanner();
        leftRight_Button_Activity();      // to check which left right buttons to enable/disable.

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);

        // Levels 6, 7, 9 and 10 get the city scenery and skybox. Every other level, including the
        // default 1, gets the mountains.
        if (selectedLevel_Prefs == 6 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 9 || selectedLevel_Prefs == 10)
        {
            City.SetActive(true);
            mountains.SetActive(false);
            RenderSettings.skybox = citySkybox;
        }
        else
        {
            mountains.SetActive(true);
            City.SetActive(false);
            RenderSettings.skybox = MountainSkybox;
        }
    }

    void leftRight_Button_Activity()
    {
        // Vehicle 0 skips the unlock check below, so this branch alone shows it as unlocked.
        if (shownId == 0)
        {
            leftButton.SetActive(false);
            carLocked.SetActive(false);
            selectButton.SetActive(true);
            unlockButton.SetActive(false);
        }
        else
        {
            leftButton.SetActive(true);
        }

        if (shownId == cameraLookAt_ZAxis.Length - 1)
        {
            rightButton.SetActive(false);
        }
        else
        {
            rightButton.SetActive(true);
        }

        if (showStats)
        {
            showVehicleStats(shownId);
        }

        if(shownId != 0)
        {
            checkCarUnlock();
        }

    }

    void checkCarUnlock()
    {
        // A missing key reads as 0, meaning locked. The lock label shows the store's price for
        // this id.
        if (PlayerPrefs.GetInt("Car" + shownId, 0) == 0)
        {
            carLocked.SetActive(true);
            unlockButton.SetActive(true);
            selectButton.SetActive(false);
            carLocked.transform.GetChild(0).GetComponent<Text>().text = MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId).ToString();
        }
        else
        {
            carLocked.SetActive(false);
            selectButton.SetActive(true);
            unlockButton.SetActive(false);
        }
    }

    void showVehicleStats(int vehicleId)
    {
        for (int i = 0; i < vehicleStats.Length; i++)
        {
            vehicleStats[i].SetActive(false);
        }

        vehicleStats[vehicleId].SetActive(true);
    }



    //unlock code if condition are met then below mention code else reject.
    public void unlockCar()
    {

        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        // With 800 coins, a price of 500 and shownId 3, the balance becomes 300 and key "Car3" is
        // set to 1.
        if (MyStoreHandler.myStoreInstance.getTotalCoins() >= MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId))
        {
            MyStoreHandler.myStoreInstance.setTotalCoins(MyStoreHandler.myStoreInstance.getTotalCoins() - MyStoreHandler.myStoreInstance.returnCostOfProduct(shownId));
            carLocked.SetActive(false);
            selectButton.SetActive(true);
            unlockButton.SetActive(false);
            PlayerPrefs.SetInt("Car" + shownId, 1);
        }
        else
        {
            insufficientCoins.SetActive(true);
        }

    }

    //when insufficient show up and on store open button is pressed then this function is used
    public void openStore()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        // Both this and notOpenStore only play the click and close the insufficientCoins panel.
        insufficientCoins.SetActive(false);
    }

    //when insufficient show up and on close store open button is pressed then this function is used
    public void notOpenStore()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        insufficientCoins.SetActive(false);
    }

    public void SelectionButtonEvent(string direction)
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        // The current vehicle's rev sound is turned off before shownId changes, and the new one's
        // is turned on at the end. A direction other than "Left" or "Right" leaves shownId as it
        // is and turns the same sound back on.
        vehicleRev[shownId].GetComponent<AudioSource>().enabled = false;

        if (direction.Equals("Left"))
        {
            // Keeping the index in range relies on leftRight_Button_Activity hiding the arrow at
            // index 0 and at the last index.
            shownId = shownId - 1;

            leftRight_Button_Activity();
            iTween.MoveTo(vehicleSelection_Cam, new Vector3(vehicleSelection_Cam.transform.position.x, vehicleSelection_Cam.transform.position.y, cameraLookAt_ZAxis[shownId]), 2);
        }
        else if (direction.Equals("Right"))
        {
            shownId = shownId + 1;

            leftRight_Button_Activity();
            iTween.MoveTo(vehicleSelection_Cam, new Vector3(vehicleSelection_Cam.transform.position.x, vehicleSelection_Cam.transform.position.y, cameraLookAt_ZAxis[shownId]), 2);
        }

        vehicleRev[shownId].GetComponent<AudioSource>().enabled = true;
    }

    public void backVehicleSelection()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }

        vehicleSelectionObject.SetActive(false); // only the vehicle select canvas is hidden.
    }

    public void selectCurrentCar()
    {
        

        // For shownId 3 the key is "Car3 Color". It is 1 once the picker has been shown for that
        // vehicle, in this session or any earlier one.
        if (PlayerPrefs.GetInt("Car" + shownId + " Color", 0) == 1)
        {
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.buttonClickSound();
            }

            PlayerPrefs.SetInt("selectedCar", shownId);
            StartCoroutine(delayedSceneStart());
        }
        else
        {
            inColorPicker = true;

            leftButton.SetActive(false);
            rightButton.SetActive(false);
            videoCoins.SetActive(false);
            unlockCarsOnly.SetActive(false);
            coinBar.SetActive(false);

            selectButton.SetActive(true);
            colorPicker[shownId].SetActive(true);
            // The flag is saved as the picker opens, so the next select for this vehicle goes
            // straight to loading.
            PlayerPrefs.SetInt("Car" + shownId + " Color", 1);
        }
    }

    IEnumerator delayedSceneStart()
    {
        // Hiding the select button before the wait keeps it from being pressed again during those
        // two seconds.
        selectButton.SetActive(false);
        yield return new WaitForSeconds(2);
        Menus_Script_Handler.msh.loadingScreenObject.SetActive(true);
        SceneManager.LoadScene(2);//scene level01
    }
}
