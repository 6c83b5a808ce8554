using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_IOS
using UnityEngine.iOS;
#endif
using System.Collections;
using System.Collections.Generic;

public class Gameplay_Script_Handler : MonoBehaviour
{
    #region public_variables
    [Header("### Objective Screens and Objective Text ###")]
    public GameObject objective_dailoug, secObjective_dailoug;


    public string[] objectiveText;
    public string[] secObjective;

    [Header("### Assign Gameplay Button ###")]
    public GameObject gp_1;		//pause button
    public GameObject gp_2;		//rate button
    public GameObject gp_3;     //fire Buttons

    [Header("### Loading Screen ###")]
    public GameObject loadingScreenObject;


    [Header("### Level Paused Dialoug ###")]
    public GameObject pause_dailoug;

    [Header("### Level Failed Dialoug ###")]
    public GameObject level_fail;

    [Header("### Level Complete Dialoug ###")]
    public GameObject level_complete;
    public bool BillaTheCoRoutiner;

    [Header("### Total Levels in Scene ###")]
    [Header("-- No need to assign levels here automatically assigned on runtime --")]
    [SerializeField]
    private GameObject[] totalLevels;

    public GameObject totalLevels_Parent;
    public GameObject Tutorialjoystick;
    public GameObject TutorialCamera;

    [Header("### Other Gameplay Variables ###")]
    public bool level_complete_or_fail_event;
    public bool displayAdsOnce;
    public bool level_complete_test;
    public bool level_fail_test;
    public bool sprayingWater;
    public GameObject rate_us_dialoug;
    public int selectedLevel_Prefs;
    public int unlockedLevel_Prefs;
    public int levelTasks;
    public GameObject fadeToBlack;
    public GameObject vehicleControls;
    public GameObject thirdPersonControl;
    public GameObject thirdPersonPlayerCam;
    public GameObject vehicleCam;
    public GameObject thirdPersonPlayer;
    public GameObject playerCar;
    public GameObject playerFireTruck;
    public GameObject playerCarEnter;
    public GameObject playerTruckEnter;
    public GameObject fireFighterClothes;
    public GameObject civilClothes;
    public GameObject timerBg;
    public GameObject hoseInHand_Person;
    public GameObject hoseInHand_Person_Dummy1;
    public GameObject hoseInHand_Person_Dummy2;
    public GameObject hoseInHand_Person_Dummy3;
    public GameObject hoseInHand_Person_Dummy4;
    public GameObject sprayWater;
    public GameObject fireInHand_Extinguisher;
    public Texture civilClothes_tex;
    public Texture firefighterClothes_tex;
    public Material pantsMaterial;
    public Image imageParent;
    public Image imageFiller;
    public Slider fireSlider;

    public GameObject[] fireInLevels;
    public GameObject[] firePrefabInLevels;


    #endregion

    #region private_variables
    public static Gameplay_Script_Handler gsh;
    public AudioSource siren;
    public GameObject Cutscene1, Cutscene2;
    public GameObject Map, Skipbutton;
    public GameObject GO_ECS_Breakfast, GO_CCS_Breakfast, GO_CCS_BackHome;
    #endregion

    #region include_other_scripts
    #endregion

    #region init
    void Awake()
    {
        gsh = this;

        #region total_levels_init
        totalLevels = new GameObject[totalLevels_Parent.transform.childCount];
        for (int i = 0; i < totalLevels_Parent.transform.childCount; i++)
        {
            totalLevels[i] = totalLevels_Parent.transform.GetChild(i).gameObject;
        }
        #endregion total_levels_init


        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.playMusic_Sound(SoundManager_Script._instance.gpSound);
            SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = true;
        }

        selectedLevel_Prefs = PlayerPrefs.GetInt("Selected_level", 1);
        Debug.Log("Hide Banner and Log Screen Event Call Sent");
        ConsoliGSSUtills.logScreen("User started playing : " + selectedLevel_Prefs);
        ConsoliGSSUtills.showBanner();

        unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);

        Time.timeScale = 1;
        PlayerPrefs.SetInt("ChartBoastPart", 1);

        if(selectedLevel_Prefs <= 10)
        {
            loadNextLevel(selectedLevel_Prefs);
        }

        StartCoroutine (loadScreenDisplay());
    }

    private void loadNextLevel(int levelNumber)
    {
        totalLevels[levelNumber].SetActive(true);

        if (levelNumber == 2)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);

            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            civilClothesHandler();
        }
        else if (levelNumber == 3)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;

            civilClothesHandler();
        }
        else if (levelNumber == 4)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 5)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 6)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);

            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;

            civilClothesHandler();
        }
        else if (levelNumber == 7)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 8)
        {
            playerCar.SetActive(true);
            playerCarEnter.SetActive(true);

            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 9)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 10)
        {
            thirdPersonPlayer.SetActive(true);
            loadThirdPersonControls();
            thirdPersonPlayerCam.SetActive(true);

            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
            playerFireTruck.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
            playerFireTruck.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
            fireFighterClothesHandler();
        }
        else if (levelNumber == 1)
        {
            Debug.Log("Here");
            playerCar.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(0).position;
            playerCar.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(0).rotation;
            thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(1).position;
            thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(1).rotation;
        }
    }
    #endregion

    #region levelTasks

    //Level 1 Start
    IEnumerator ECS_Breakfast()
    {
        GO_ECS_Breakfast.SetActive(true);
        GO_ECS_Breakfast.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        StartCoroutine(initFadeToBlack(1));
        yield return new WaitForSeconds(1);
        GO_ECS_Breakfast.transform.GetChild(0).gameObject.SetActive(false);
        GO_ECS_Breakfast.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(5);
        thirdPersonPlayer.SetActive(true);
        loadThirdPersonControls();
        thirdPersonPlayerCam.SetActive(true);
        civilClothesHandler();
        GO_ECS_Breakfast.SetActive(false);
        initializeObjective_Text();
    }
    //Level 1 End

    IEnumerator CCS_Breakfast()
    {
        thirdPersonPlayer.SetActive(false);
        GO_CCS_Breakfast.SetActive(true);
        yield return new WaitForSeconds(2);
        GO_CCS_Breakfast.transform.GetChild(0).gameObject.SetActive(true);
        GO_CCS_Breakfast.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(4);
        StartCoroutine(initFadeToBlack(1));
        GO_CCS_Breakfast.SetActive(false);
        level_complete_dailoug();
    }
    IEnumerator CCS_BackToHome()
    {
        StartCoroutine(initFadeToBlack(1));
        yield return new WaitForSeconds(1);
        thirdPersonPlayer.SetActive(false);
        GO_CCS_BackHome.SetActive(true);
        GO_CCS_BackHome.transform.GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(6);
        StartCoroutine(initFadeToBlack(1));
        GO_CCS_BackHome.SetActive(false);
        level_complete_dailoug();
    }

    public void taskHandler(int taskNum)
    {
        if (taskNum == 3)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
            }
            else if (levelTasks == 1)
            {
                openSecondaryObjective(1);
            }
            else if (levelTasks == 2)
            {
                thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 3)
            {
                thirdPersonControl.SetActive(false);
                sprayWater.SetActive(true);
            }
            levelTasks += 1;
        }

        else if (taskNum == 4)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
            }
            else if (levelTasks == 1)
            {
                openSecondaryObjective(0);
            }
            else if (levelTasks == 2)
            {
                thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
            }
            else if (levelTasks == 3)
            {
                thirdPersonControl.SetActive(false);
                sprayWater.SetActive(true);
            }
            levelTasks += 1;
        }

        else if (taskNum == 5)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                Debug.Log("Task 1");
            }
            else if (levelTasks == 1)
            {
                openSecondaryObjective(0);
                Debug.Log("Task 2");
            }
            else if (levelTasks == 2)
            {
                thirdPersonPlayer.transform.position = playerTruckEnter.transform.position;
                thirdPersonPlayer.transform.rotation = playerTruckEnter.transform.rotation;
                thirdPersonPlayer.SetActive(true);
                loadThirdPersonControls();
                thirdPersonPlayerCam.SetActive(true);
                vehicleCam.SetActive(false);
                Debug.Log("Task 3");
            }
            else if (levelTasks == 3)
            {
                thirdPersonControl.SetActive(false);
                sprayWater.SetActive(true);
            }
            levelTasks += 1;
        }

        else if (taskNum == 6)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                openSecondaryObjective(9);
                vehicleControls.SetActive(false);
                playerCar.SetActive(false);
                vehicleCam.SetActive(false);
                thirdPersonPlayer.transform.position = totalLevels[selectedLevel_Prefs].transform.GetChild(2).position;
                thirdPersonPlayer.transform.rotation = totalLevels[selectedLevel_Prefs].transform.GetChild(2).rotation;
                thirdPersonPlayer.SetActive(true);
                thirdPersonPlayerCam.SetActive(true);
                loadThirdPersonControls();
                Debug.Log("Task 1");
            }
            else if (levelTasks == 1)
            {
                StartCoroutine(CCS_BackToHome());
                Debug.Log("Task 2");
            }
            levelTasks += 1;
        }

        else if (taskNum == 1)
        {
            if (levelTasks == 0)
            {
                StartCoroutine(initFadeToBlack(1));
                StartCoroutine(CCS_Breakfast());
                Debug.Log("Task 1");
            }
            levelTasks += 1;
        }
    }

    public void sprayWater_ON()
    {
        sprayingWater = true;
        sprayWater.GetComponent<AudioSource>().Play();
        siren.Stop();

        hoseInHand_Person.transform.position = thirdPersonPlayer.transform.position;
        hoseInHand_Person.transform.rotation = thirdPersonPlayer.transform.rotation;

        fireInHand_Extinguisher.transform.position = thirdPersonPlayer.transform.position;
        fireInHand_Extinguisher.transform.rotation = thirdPersonPlayer.transform.rotation;

        if (selectedLevel_Prefs == 4)
        {
            Debug.Log("Activating Level 4");
            hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x + 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
            hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x + 0.9f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1f);
            hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy1.SetActive(true);
            hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 3;
            hoseInHand_Person_Dummy2.SetActive(true);
            hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 2;
            hoseInHand_Person.SetActive(true);
        }
        else if (selectedLevel_Prefs == 5)
        {
            hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.6f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
            hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 0.9f);
            hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy1.SetActive(true);
            hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 2.5f;
            hoseInHand_Person_Dummy2.SetActive(true);
            hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 3.5f;
            hoseInHand_Person.SetActive(true);
        }
        else if (selectedLevel_Prefs == 7)
        {
            hoseInHand_Person_Dummy1.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.6f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z + 1f);
            hoseInHand_Person_Dummy1.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy2.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 0.8f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 0.9f);
            hoseInHand_Person_Dummy2.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy3.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 1.7f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1.8f);
            hoseInHand_Person_Dummy3.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy4.transform.position = new Vector3(thirdPersonPlayer.transform.position.x - 1.4f, thirdPersonPlayer.transform.position.y, thirdPersonPlayer.transform.position.z - 1.4f);
            hoseInHand_Person_Dummy4.transform.rotation = Quaternion.Euler(thirdPersonPlayer.transform.rotation.eulerAngles.x, thirdPersonPlayer.transform.rotation.eulerAngles.y, thirdPersonPlayer.transform.rotation.eulerAngles.z);
            hoseInHand_Person_Dummy1.SetActive(true);
            hoseInHand_Person_Dummy1.GetComponent<Animator>().speed = 2.5f;
            hoseInHand_Person_Dummy2.SetActive(true);
            hoseInHand_Person_Dummy2.GetComponent<Animator>().speed = 3.5f;
            hoseInHand_Person_Dummy3.SetActive(true);
            hoseInHand_Person_Dummy3.GetComponent<Animator>().speed = 2.1f;
            hoseInHand_Person_Dummy4.SetActive(true);
            hoseInHand_Person_Dummy4.GetComponent<Animator>().speed = 3.1f;
            fireInHand_Extinguisher.SetActive(true);
        }
        else if (selectedLevel_Prefs == 10)
        {
            fireInHand_Extinguisher.SetActive(true);
            hoseInHand_Person.SetActive(false);
        }
        else
        {
            hoseInHand_Person.SetActive(true);
            Debug.Log("Making this oone true too");
            fireInHand_Extinguisher.SetActive(false);
        }

        fireSlider.gameObject.SetActive(true);

        hideAllControls();
    }

    public void sprayWater_OFF()
    {
        sprayingWater = false;
        sprayWater.GetComponent<AudioSource>().Stop();
        if (hoseInHand_Person.activeSelf)
        {
            hoseInHand_Person.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }
        else if (fireInHand_Extinguisher.activeSelf)
        {
            fireInHand_Extinguisher.SetActive(false);
            loadThirdPersonControls();
            fireSlider.gameObject.SetActive(false);
        }
    }

    public void enableLevelCompleteTrigger()
    {
        totalLevels[selectedLevel_Prefs].transform.GetChild(totalLevels[selectedLevel_Prefs].transform.childCount - 1).gameObject.SetActive(true);
    }

    public void civilClothesHandler()
    {
        civilClothes.SetActive(true);
        fireFighterClothes.SetActive(false);
        pantsMaterial.mainTexture = civilClothes_tex;
    }

    public void fireFighterClothesHandler()
    {
        civilClothes.SetActive(false);
        fireFighterClothes.SetActive(true);
        pantsMaterial.mainTexture = firefighterClothes_tex;
    }

    public void Skipbuttonpressed()
    {
        if (selectedLevel_Prefs == 2)
        {
            StopCoroutine(CutsceneLev1());
            BillaTheCoRoutiner = true;
            Cutscene1.SetActive(false);
            thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
            initializeObjective_Text();
            Map.SetActive(true);
            Skipbutton.SetActive(false);
            thirdPersonPlayerCam.SetActive(true);
        }
        else if (selectedLevel_Prefs == 3)
        {
            StopCoroutine(CutsceneLev2());
            BillaTheCoRoutiner = true;
            Cutscene2.SetActive(false);
            thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
            initializeObjective_Text();
            Map.SetActive(true);
            Skipbutton.SetActive(false);
            thirdPersonPlayerCam.SetActive(true);
        }
    }


    public IEnumerator initFadeToBlack(float animSpeed)
    {
        if (animSpeed == 1)
        {
            fadeToBlack.SetActive(true);
            yield return new WaitForSeconds(2f);
            StartCoroutine(initFadeToBlack(-1));
        }
        else if(animSpeed == -1)
        {
            fadeToBlack.GetComponent<Animator>().SetBool("fadeToBlack",true);
            yield return new WaitForSeconds(2f);
            fadeToBlack.SetActive(false);
        }
        if (selectedLevel_Prefs == 3)
        {
            if (civilClothes.activeSelf)
            {
                fireFighterClothesHandler();
            }
        }
        else if (selectedLevel_Prefs == 4)
        {
            if (fireFighterClothes.activeSelf)
            {
                fireFighterClothesHandler();
                Debug.Log("yes");
            }
        }
        else if (selectedLevel_Prefs == 5)
        {
            if (fireFighterClothes.activeSelf)
            {
                fireFighterClothesHandler();
                Debug.Log("yes");
            }
        }
        else if (selectedLevel_Prefs == 7)
        {
            if (civilClothes.activeSelf)
            {
                fireFighterClothesHandler();
                Debug.Log("yes");
            }
        }
        else if (selectedLevel_Prefs == 9)
        {
            if (civilClothes.activeSelf)
            {
                fireFighterClothesHandler();
                Debug.Log("yes");
            }
        }
        else if (selectedLevel_Prefs == 10)
        {
            if (civilClothes.activeSelf)
            {
                fireFighterClothesHandler();
                Debug.Log("yes");
            }
        }
    }

    public void hideAllControls()
    {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        gp_3.SetActive(false);
    }

    public void showAllControls()
    {
        if (thirdPersonControl)
        {
           
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        }
        gp_3.SetActive(true);
    }

    public void loadCarControls()
    {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = true;
        vehicleControls.SetActive(true);
        thirdPersonControl.SetActive(false);
    }

    public void loadThirdPersonControls()
    {
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<InvectorJoystick>().stopMovement = false;
        vehicleControls.SetActive(false);
        thirdPersonControl.SetActive(true);
    }

    IEnumerator loadScreenDisplay()
    {
        loadingScreenObject.SetActive(true);
        yield return new WaitForSeconds(1);
        loadingScreenObject.SetActive(false);
        if(selectedLevel_Prefs == 2)
        {
            StartCoroutine(CutsceneLev1());
        }
        else if(selectedLevel_Prefs == 3)
        {
            StartCoroutine(CutsceneLev2());
        }
        else if(selectedLevel_Prefs == 1)
        {
            StartCoroutine(ECS_Breakfast());
        }
        else
        {
            initializeObjective_Text();
        }
    }

    private void initializeObjective_Text()
    {
        objective_text(objectiveText[selectedLevel_Prefs - 1]); //selected_level -1 because of indexing
        objective_dailoug.SetActive(true);
    }
    #endregion Init

    #region others
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            pause_game_play();
        }

        if (level_complete_test)
        {
            level_complete_test = false;
            level_complete_dailoug();
        }

        if (level_fail_test)
        {
            level_fail_test = false;
            level_fail_dailoug();
        }

        if (sprayingWater)
        {
            if (selectedLevel_Prefs == 7)
            {
                fireInHand_Extinguisher.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
            }
            else if (selectedLevel_Prefs == 10)
            {
                fireInHand_Extinguisher.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
            }
            else
            {
                hoseInHand_Person.transform.LookAt(fireInLevels[selectedLevel_Prefs - 1].transform.position);
            }

            if (selectedLevel_Prefs == 4)
            {
                hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs - 1].transform.position);
                hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs - 1].transform.position);
            }
            else if (selectedLevel_Prefs == 5)
            {
                hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs - 1].transform.position);
                hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs - 1].transform.position);
            }
            else if (selectedLevel_Prefs == 7)
            {
                hoseInHand_Person_Dummy1.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
                hoseInHand_Person_Dummy2.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
                hoseInHand_Person_Dummy3.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
                hoseInHand_Person_Dummy4.transform.LookAt(fireInLevels[selectedLevel_Prefs].transform.position);
            }
        }
    }
    public void rateUSButton()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        ConsoliGSSUtills.logScreen("User Rated from Gameplay");
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    public void hide_all_game_play_buttons()
    {
        gp_1.SetActive(false);
        gp_2.SetActive(false);
        gp_3.SetActive(false);
    }

    public void show_all_game_play_buttons()
    {
        gp_1.SetActive(true);
        gp_2.SetActive(true);
        gp_3.SetActive(true);
    }

    private void objective_text(string text)
    {
        objective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = text;
    }

    private void objective_textSec(int index)
    {
        secObjective_dailoug.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = secObjective[index];
    }

    public void openSecondaryObjective(int index)
    {
        secObjective_dailoug.SetActive(true);
        objective_textSec(index);
    }

    public void Ok_dailoug_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        objective_dailoug.SetActive(false);
        if(selectedLevel_Prefs == 1)
        {
            StartCoroutine(Tutorial());
        }
        StartCoroutine(delayed_show_game_play_buttons(2f));
    }

    public void Ok_dailoug_pressedSec()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        secObjective_dailoug.SetActive(false);

        if (selectedLevel_Prefs == 3)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 400;
                timerBg.SetActive(true);
            }
        }
        else if (selectedLevel_Prefs == 4)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 200;
                timerBg.SetActive(true);
            }
        }
        else if (selectedLevel_Prefs == 5)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 150;
                timerBg.SetActive(true);
            }
        }
        else if (selectedLevel_Prefs == 7)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 150;
                timerBg.SetActive(true);
            }
        }
        else if (selectedLevel_Prefs == 9)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 150;
                timerBg.SetActive(true);
            }
        }
        else if (selectedLevel_Prefs == 10)
        {
            if (fireFighterClothes.activeSelf)
            {
                playerFireTruck.SetActive(true);
                playerTruckEnter.SetActive(true);
                timerBg.GetComponent<TimeScript>().TimerVal = 100;
                timerBg.SetActive(true);
            }
        }
    }

    private IEnumerator delayed_show_game_play_buttons(float delay)
    {
        yield return new WaitForSeconds(delay);
        show_all_game_play_buttons();
    }

    
    public void pause_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Stop();
        }
        if (!thirdPersonPlayer.activeInHierarchy)
        {
            hide_all_game_play_buttons();
        }
        StartCoroutine(delayedTimeScaler_Pause());
        pause_dailoug.SetActive(true);
    }

    IEnumerator delayedTimeScaler_Pause()
    {

        yield return new WaitForSeconds(0.5f);
        if (pause_dailoug.activeSelf)
        {
            Time.timeScale = 0.0000001f;
        }
        Debug.Log("Interstitial Call Sent Now Show Ad = Pause Interstitial");
        ConsoliGSSUtills.showAd(3);

    }

    public void resume_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.gp_Sound_Resume();
        }
        if (!thirdPersonPlayer.activeInHierarchy)
        {
            show_all_game_play_buttons();
        }
        Time.timeScale = 1;
        pause_dailoug.SetActive(false);
    }

    public void restart_game_play()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void home()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    public void not_now_rate()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
        }
        rate_us_dialoug.SetActive(false);
        level_complete.SetActive(true);
    }

    public void level_fail_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            ConsoliGSSUtills.logScreen("User Failed LevelNo : " + selectedLevel_Prefs);

            level_complete_or_fail_event = true;


            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelFail);
            }

            Handheld.Vibrate();

            level_fail.SetActive(true);

            totalLevels[selectedLevel_Prefs].SetActive(false);
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
    }

    public IEnumerator Tutorial()
    {
        Tutorialjoystick.SetActive(true);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        Tutorialjoystick.gameObject.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
        Tutorialjoystick.SetActive(false);
        TutorialCamera.SetActive(true);
        TutorialCamera.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        TutorialCamera.gameObject.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
        TutorialCamera.gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        TutorialCamera.gameObject.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
        TutorialCamera.gameObject.transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        TutorialCamera.SetActive(false);

    }

    public IEnumerator CutsceneLev1()
    {
        thirdPersonPlayerCam.SetActive(false);
        Skipbutton.SetActive(true);
        Map.SetActive(false);
        thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = false;
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = false;
        Cutscene1.SetActive(true);
        yield return new WaitForSeconds(25);
        if (BillaTheCoRoutiner == true)
        {
            yield return null;
        }
        else
        {
            Cutscene1.SetActive(false);
            thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
            initializeObjective_Text();
            Map.SetActive(true);
            Skipbutton.SetActive(false);
            thirdPersonPlayerCam.SetActive(true);
        }
    }

    public IEnumerator CutsceneLev2()
    {
        thirdPersonPlayerCam.SetActive(false);
        Skipbutton.SetActive(true);
        Map.SetActive(false);
        thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = false;
        thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = false;
        Cutscene2.SetActive(true);
        yield return new WaitForSeconds(18);
        if (BillaTheCoRoutiner == true)
        {
            yield return null;
        }
        else
        {
            Cutscene2.SetActive(false);
            thirdPersonControl.transform.GetChild(1).GetChild(1).GetComponent<Image>().enabled = true;
            thirdPersonControl.transform.GetChild(1).GetChild(2).GetComponent<Image>().enabled = true;
            initializeObjective_Text();
            Map.SetActive(true);
            Skipbutton.SetActive(false);
            thirdPersonPlayerCam.SetActive(true);
        }
    }

    public void level_complete_dailoug()
    {
        if (!level_complete_or_fail_event)
        {
            level_complete_or_fail_event = true;

            ConsoliGSSUtills.logScreen("User Completed LevelNo : " + selectedLevel_Prefs);
            //Upping Level
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", (PlayerPrefs.GetInt("unlockLevel", 1)) + 1);
                unlockedLevel_Prefs = PlayerPrefs.GetInt("unlockLevel", 1);
            }

            Handheld.Vibrate();
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gp_Sound_Stop();
                SoundManager_Script._instance.levelFail_Or_CompleteSound(SoundManager_Script._instance.levelComplete);
            }
            if (PlayerPrefs.GetInt("Selected_level", 1) == 3)
            {
                if (PlayerPrefs.GetInt("rateDialoug_show") != 1)
                {
                    PlayerPrefs.SetInt("rateDialoug_show", 1);
                    rate_us_dialoug.SetActive(true);
                }
            }
            level_complete.SetActive(true);
            if (SoundManager_Script._instance != null)
            {
                SoundManager_Script._instance.gameObject.GetComponent<AudioListener>().enabled = false;
            }
            totalLevels[selectedLevel_Prefs].SetActive(false);
            StartCoroutine(delayedTimeScaler_CompleteFail());
        }
    }

    IEnumerator delayedTimeScaler_CompleteFail()
    {

        yield return new WaitForSeconds(1);
        Time.timeScale = 0.0000001f;
        showAds();
    }

    public void next_button_pressed()
    {
        if (SoundManager_Script._instance != null)
        {
            SoundManager_Script._instance.buttonClickSound();
            SoundManager_Script._instance.Stop_levelFail_Or_CompleteSound();
        }
        PlayerPrefs.SetString("Coming_From_GP","Yes");
        PlayerPrefs.SetInt("ChartBoastPart", 0);
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }

    private void showAds()
    {
        if (!displayAdsOnce)
        {
            displayAdsOnce = true;
            PlayerPrefs.SetInt("ChartBoastPart", 1);
            Debug.Log("Interstitial Call Sent Now Show Ad = Gameplay(Fail/Complete) Interstitial");
            ConsoliGSSUtills.showAd(2);
        }
    }

    #endregion
}
