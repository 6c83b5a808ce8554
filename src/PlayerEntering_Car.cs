/*
 * Switches the player from on-foot control to driving, or back to third-person control, when the
 * on-foot character walks into this trigger. On entry it disables the trigger's own BoxCollider so
 * it fires once and starts a fade through the shared Gameplay_Script_Handler.gsh instance. After a
 * two-second wait it runs one of two coroutines, chosen by the inspector flags. The car path reads
 * the level number held by gsh to pick which vehicle gets control and how its camera is framed,
 * then always finishes with gsh.loadCarControls. All state lives on gsh; this component keeps only
 * its two flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class PlayerEntering_Car : MonoBehaviour
{
    /// <summary>
    /// Checked before enableThirdPersonControl, so when both are ticked only the car path runs.
    /// </summary>
    public bool enableCarControls;
    public bool enableThirdPersonControl;

    void OnTriggerEnter(Collider col)
    {
        // GetComponent returns null when the root lacks the controller, and comparing with true
        // goes through Unity's object-to-bool conversion, so colliders without that controller at
        // their root pass through with no effect.
        if (col.transform.root.GetComponent<vThirdPersonController>() == true)
        {
            // Disabling the collider first keeps later contacts from starting a second fade and a
            // second delayed coroutine. If neither flag is set, the collider is still disabled and
            // the fade still plays, but no control change follows.
            GetComponent<BoxCollider>().enabled = false;
            StartCoroutine(Gameplay_Script_Handler.gsh.initFadeToBlack(1.0f));
            if (enableCarControls)
            {
                StartCoroutine(delayedEnableCarControls());
            }
            else if (enableThirdPersonControl)
            {
                StartCoroutine(delayedEnableThirdPersonControls());
            }
        }
    }

    /// <summary>
    /// The swap happens two seconds after the trigger, once the fade has started. Each branch
    /// follows the same pattern: give the vehicle canControl, turn on the vehicle camera, and
    /// deactivate the third-person camera, the character and the playerCarEnter or playerTruckEnter
    /// object. Levels without a branch, such as 1, skip all of this but still reach
    /// loadCarControls.
    /// </summary>
    IEnumerator delayedEnableCarControls()
    {        
		yield return new WaitForSeconds(2);
        if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 2)
        {
            // Levels 2, 6 and 8 drive playerCar, and their framing comes from the RCC_CameraConfig
            // on the car itself: 6 back and 4.32 up. Only these car levels call
            // enableLevelCompleteTrigger.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CameraConfig>().distance = 6;
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CameraConfig>().height = 4.32f;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 3)
        {
            // Levels 3, 4, 5, 7, 9 and 10 run identical steps on playerFireTruck, so a change to
            // one of these blocks has to be copied to the other five to keep them in step.
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            // SetPlayerCar points the shared vehicle camera at the truck. Distance 10 and height 6
            // are then set on the camera itself, not through a per-vehicle RCC_CameraConfig as on
            // the car levels.
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 4)
        {
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 5)
        {
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 6)
        {
            // Same steps as level 2, written in a different order.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CameraConfig>().distance = 6;
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CameraConfig>().height = 4.32f;
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 7)
        {
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 8)
        {
            // Level 8 leaves the car's RCC_CameraConfig at whatever values it already holds,
            // unlike levels 2 and 6.
            Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerCarEnter.SetActive(false);
            Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger();
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 9)
        {
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
        else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 10)
        {
            Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl = true;
            Gameplay_Script_Handler.gsh.vehicleCam.SetActive(true);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().SetPlayerCar(Gameplay_Script_Handler.gsh.playerFireTruck);
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().distance = 10;
            Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera>().height = 6;
            Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive(false);
            Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive(false);
            Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive(false);
        }
      

        // Runs after the branch for every level, including levels with no branch above.
        Gameplay_Script_Handler.gsh.loadCarControls();
    }

    /// <summary>
    /// The third-person path has no per-level work: after the same two-second delay it hands over
    /// to gsh.loadThirdPersonControls.
    /// </summary>
    IEnumerator delayedEnableThirdPersonControls()
    {
        yield return new WaitForSeconds(2);
        Gameplay_Script_Handler.gsh.loadThirdPersonControls();
    }

}
