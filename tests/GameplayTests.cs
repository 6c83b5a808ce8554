/*
 * Drives whole levels through the host with taps, trigger entries and waits, then checks what
 * Gameplay_Script_Handler has shown or hidden, where things were placed and what the log says.
 * Each test launches a fresh game and reaches its level through StartLevel, which also sets how
 * many levels are unlocked. Timings are checked by waiting just short of a delay and then just
 * past it, so each pair of waits brackets when a change happens. Said counts how often a line has
 * been printed since launch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Game
{
    static Gameplay_Script_Handler gsh { get { return Gameplay_Script_Handler.gsh; } }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, false)]
    [InlineData(3, false)]
    [InlineData(4, true)]
    [InlineData(5, true)]
    [InlineData(6, false)]
    [InlineData(7, true)]
    [InlineData(8, true)]
    [InlineData(9, true)]
    [InlineData(10, true)]
    public void Each_level_starts_active_with_everyone_at_its_spawn_points_in_the_right_clothes(int level, bool firefighter)
    {
        StartLevel(level);
        Play("wait 10");
        Assert.True(Obj("Level" + level).activeSelf);
        Assert.Equal(Obj("playerSpawn" + level).transform.position, gsh.thirdPersonPlayer.transform.position);
        // Levels 1, 2, 6 and 8 place the car at its spawn point; every other level places the fire
        // truck.
        bool car = level == 1 || level == 2 || level == 6 || level == 8;
        Assert.Equal(Obj((car ? "carSpawn" : "truckSpawn") + level).transform.position, (car ? gsh.playerCar : gsh.playerFireTruck).transform.position);
        // The two sets of clothes are expected to be exclusive, so exactly one of them is shown.
        Assert.Equal(firefighter, gsh.fireFighterClothes.activeSelf);
        Assert.Equal(!firefighter, gsh.civilClothes.activeSelf);
    }

    [Fact]
    public void Level_start_plays_music_logs_shows_the_banner_and_the_objective_after_a_second_of_loading()
    {
        StartLevel(4);
        // These lines are counted right after StartLevel, so music, the log call and the banner
        // each happen once per level start.
        Assert.Equal(1, Said("sound gpSound plays on music"));
        Assert.Equal(1, Said("ads: logScreen \"User started playing : 4\""));
        Assert.Equal(1, Said("ads: showBanner"));
        Assert.True(gsh.loadingScreenObject.activeSelf);
        // The loading screen is still up straight after StartLevel and gone one second later.
        Play("wait 1");
        Assert.False(gsh.loadingScreenObject.activeSelf);
        Assert.True(gsh.objective_dailoug.activeSelf);
        // Level 4 shows objectiveText[3], so the objective index is the level number minus one.
        Assert.Equal(gsh.objectiveText[3], Obj("objective_dailougText").GetComponent<Text>().text);
    }

    [Fact]
    public void Level_1_plays_breakfast_then_the_objective_whose_OK_runs_the_tutorial_and_shows_the_buttons()
    {
        StartLevel(1);
        // At 1.1 s the breakfast scene is playing; after 9 more seconds it is over and the player
        // is shown.
        Play("wait 1.1");
        Assert.True(gsh.GO_ECS_Breakfast.activeSelf);
        Play("wait 9");
        Assert.False(gsh.GO_ECS_Breakfast.activeSelf);
        Assert.True(gsh.thirdPersonPlayer.activeSelf);
        // After OK, the tutorial joystick is up within 1.9 s, while the gameplay buttons appear
        // only between 1.9 s and 2.1 s.
        Play("tap Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 1.9");
        Assert.True(gsh.Tutorialjoystick.activeSelf);
        Assert.False(gsh.gp_1.activeSelf);
        Play("wait 0.2");
        Assert.True(gsh.gp_1.activeSelf && gsh.gp_2.activeSelf && gsh.gp_3.activeSelf);
        Play("wait 12");
        Assert.False(gsh.TutorialCamera.activeSelf);
    }

    [Theory]
    [InlineData(3, 400)]
    [InlineData(9, 150)]
    [InlineData(10, 100)]
    public void OK_on_a_secondary_objective_in_firefighter_clothes_brings_the_truck_and_the_timer(int level, float time)
    {
        StartLevel(level);
        Play("wait 20", "tap Gameplay_Script_Handler.openSecondaryObjective 1", "tap Gameplay_Script_Handler.Ok_dailoug_pressedSec");
        // In level 3 the first OK does not bring the truck; the player must first change clothes
        // with taskHandler 3, wait for the change, then reopen and accept the objective.
        Assert.Equal(level != 3, gsh.playerFireTruck.activeSelf);
        if (level == 3)
            Play("tap Gameplay_Script_Handler.taskHandler 3", "wait 2.1", "tap Gameplay_Script_Handler.openSecondaryObjective 1",
                "tap Gameplay_Script_Handler.Ok_dailoug_pressedSec");
        Assert.False(gsh.secObjective_dailoug.activeSelf);
        Assert.True(gsh.playerFireTruck.activeSelf && gsh.playerTruckEnter.activeSelf && gsh.timerBg.activeSelf);
        // The timer starts from a per-level value: 400 s for level 3, 150 s for level 9 and 100 s
        // for level 10.
        Assert.Equal(time, gsh.timerBg.GetComponent<TimeScript>().TimerVal);
    }

    [Theory]
    [InlineData(2, "Cutscene1")]
    [InlineData(3, "Cutscene2")]
    public void Skipping_the_cutscene_shows_the_objective_once(int level, string cutscene)
    {
        StartLevel(level);
        // The cutscene is running 1.1 s into the level, and the skip button hides it and brings up
        // the objective, map and player camera together.
        Play("wait 1.1");
        Assert.True(Obj(cutscene).activeSelf);
        Play("tap Gameplay_Script_Handler.Skipbuttonpressed");
        Assert.False(Obj(cutscene).activeSelf);
        Assert.True(gsh.objective_dailoug.activeSelf && gsh.Map.activeSelf && gsh.thirdPersonPlayerCam.activeSelf);
        // After OK and 30 more seconds the objective stays hidden, so the cutscene's end does not
        // show it a second time.
        Play("tap Gameplay_Script_Handler.Ok_dailoug_pressed", "wait 30");
        Assert.False(gsh.objective_dailoug.activeSelf);
    }

    [Fact]
    public void Level_3_tasks_change_clothes_open_the_secondary_objective_leave_the_truck_and_ready_the_hose()
    {
        StartLevel(3);
        // The first task in level 3 changes into firefighter clothes within 2.1 s, and the second
        // opens secondary objective 1.
        Play("wait 20", "tap Gameplay_Script_Handler.taskHandler 3", "wait 2.1");
        Assert.True(gsh.fireFighterClothes.activeSelf);
        Play("tap Gameplay_Script_Handler.taskHandler 3");
        Assert.Equal(gsh.secObjective[1], Obj("secObjective_dailougText").GetComponent<Text>().text);
        // Entering the truck and then the next task puts the player back on foot with the player
        // camera, and the task after that swaps movement controls for the hose.
        Play("tap Gameplay_Script_Handler.Ok_dailoug_pressedSec", "enter playerTruckEnter", "wait 2.1", "tap Gameplay_Script_Handler.taskHandler 3");
        Assert.True(gsh.thirdPersonPlayer.activeSelf && gsh.thirdPersonPlayerCam.activeSelf);
        Assert.False(gsh.vehicleCam.activeSelf);
        Play("tap Gameplay_Script_Handler.taskHandler 3");
        Assert.False(gsh.thirdPersonControl.activeSelf);
        Assert.True(gsh.sprayWater.activeSelf);
    }

    [Fact]
    public void Level_1_breakfast_task_ends_in_level_complete()
    {
        StartLevel(1);
        // The breakfast task completes the level between 5.9 s and 6.1 s after it is tapped.
        Play("wait 11", "tap Gameplay_Script_Handler.taskHandler 1", "wait 5.9");
        Assert.False(gsh.level_complete.activeSelf);
        Play("wait 0.2");
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Fact]
    public void Level_6_tasks_walk_home_and_end_in_level_complete()
    {
        StartLevel(6);
        // Level 6 first needs the car entered; the task then hides the car, sets the walk-home
        // objective and places the player at the truck spawn point.
        Play("wait 2", "enter playerCarEnter", "wait 2.1", "tap Gameplay_Script_Handler.taskHandler 6");
        Assert.Equal("Walk home.", Obj("secObjective_dailougText").GetComponent<Text>().text);
        Assert.False(gsh.playerCar.activeSelf);
        Assert.Equal(Obj("truckSpawn6").transform.position, gsh.thirdPersonPlayer.transform.position);
        Play("tap Gameplay_Script_Handler.taskHandler 6", "wait 7.1");
        Assert.True(gsh.level_complete.activeSelf);
    }

    [Theory]
    [InlineData(2)]
    [InlineData(4)]
    public void Entering_a_vehicle_fades_and_hands_over_the_car_or_the_truck(int level)
    {
        StartLevel(level);
        if (level == 4)
            Play("tap Gameplay_Script_Handler.openSecondaryObjective 0", "tap Gameplay_Script_Handler.Ok_dailoug_pressedSec");
        // The entry trigger is entered twice in a row.
        Play("enter " + (level == 2 ? "playerCarEnter" : "playerTruckEnter"), "enter " + (level == 2 ? "playerCarEnter" : "playerTruckEnter"));
        Assert.True(gsh.fadeToBlack.activeSelf);
        // The fade starts at once, but vehicle controls appear only between 1.9 s and 2.1 s after
        // entry.
        Play("wait 1.9");
        Assert.False(gsh.vehicleControls.activeSelf);
        Play("wait 0.2");
        Assert.True(gsh.vehicleControls.activeSelf && gsh.vehicleCam.activeSelf);
        Assert.False(gsh.thirdPersonPlayer.activeSelf || gsh.thirdPersonControl.activeSelf);
        RCC_Camera cam = gsh.vehicleCam.GetComponent<RCC_Camera>();
        if (level == 2)
        {
            Assert.True(gsh.playerCar.GetComponent<RCC_CarControllerV3>().canControl);
            Assert.Equal(6, gsh.playerCar.GetComponent<RCC_CameraConfig>().distance);
            Assert.True(Obj("levelCompleteTrigger2").activeSelf);
        }
        else
        {
            Assert.True(gsh.playerFireTruck.GetComponent<RCC_CarControllerV3>().canControl);
            Assert.Same(gsh.playerFireTruck, cam.playerCar);
            Assert.Equal(10, cam.distance);
            Assert.False(Obj("levelCompleteTrigger4").activeSelf);
        }
        // Said matches both the play and stop lines for the music, so a count of 1 means entering
        // the vehicle neither stopped nor replayed it.
        Assert.Equal(1, Said("sound gpSound"));
    }

    [Fact]
    public void Spraying_brings_the_hose_and_helpers_aimed_at_the_fire_and_off_gives_the_controls_back()
    {
        StartLevel(4);
        Play("wait 2", "tap Gameplay_Script_Handler.sprayWater_ON", "wait 0.1");
        // Level 4 sprays with the player's hose and two helpers, leaving the third helper and the
        // extinguisher hidden.
        Assert.True(gsh.hoseInHand_Person.activeSelf && gsh.hoseInHand_Person_Dummy1.activeSelf && gsh.hoseInHand_Person_Dummy2.activeSelf);
        Assert.False(gsh.hoseInHand_Person_Dummy3.activeSelf || gsh.fireInHand_Extinguisher.activeSelf || gsh.gp_3.activeSelf);
        Assert.True(gsh.fireSlider.gameObject.activeSelf);
        Assert.Equal(1, Said("sound waterSpray plays"));
        Vector3 aim = gsh.fireInLevels[3].transform.position - gsh.hoseInHand_Person.transform.position;
        // The hose's yaw must match atan2 of the x and z offsets to the level's fire, in degrees,
        // to three decimal places, so the hose is turned to face the fire.
        Assert.Equal(System.Math.Atan2(aim.x, aim.z) * 180 / System.Math.PI, gsh.hoseInHand_Person.transform.rotation.eulerAngles.y, 3);
        InvectorJoystick joystick = Obj("joystick").GetComponent<InvectorJoystick>();
        Assert.True(joystick.stopMovement);

        // Turning the spray off hides the hose and slider and frees the joystick again.
        Play("tap Gameplay_Script_Handler.sprayWater_OFF");
        Assert.False(gsh.hoseInHand_Person.activeSelf || gsh.fireSlider.gameObject.activeSelf);
        Assert.False(joystick.stopMovement);
        Assert.True(gsh.thirdPersonControl.activeSelf);
    }

    [Theory]
    [InlineData(7)]
    [InlineData(10)]
    public void Levels_7_and_10_spray_with_the_extinguisher_and_off_gives_the_controls_back(int level)
    {
        StartLevel(level);
        Play("wait 2", "tap Gameplay_Script_Handler.sprayWater_ON", "wait 0.1");
        // Levels 7 and 10 use the extinguisher instead of the hose.
        Assert.True(gsh.fireInHand_Extinguisher.activeSelf);
        Assert.False(gsh.hoseInHand_Person.activeSelf);
        Play("tap Gameplay_Script_Handler.sprayWater_OFF");
        Assert.False(gsh.fireInHand_Extinguisher.activeSelf || gsh.fireSlider.gameObject.activeSelf);
        Assert.False(Obj("joystick").GetComponent<InvectorJoystick>().stopMovement);
    }

    [Theory]
    [InlineData(true, "01:39")]
    [InlineData(false, "99")]
    public void Timer_counts_down_turns_red_below_30_and_fails_the_level_at_0(bool mm_ss, string first)
    {
        StartLevel(10);
        Obj("timerBg").GetComponent<TimeScript>().mm_ss = mm_ss;
        // The level 10 timer starts at 100 s, so 1.01 s later it reads 99, shown as 01:39 in
        // minutes and seconds.
        Play("tap Gameplay_Script_Handler.openSecondaryObjective 0", "tap Gameplay_Script_Handler.Ok_dailoug_pressedSec", "wait 1.01");
        Text text = Obj("TimerText").GetComponent<Text>();
        Assert.Equal(first, text.text);
        // The text turns red between 70.01 s and 71.01 s after the timer starts, and the blinking
        // animation is switched on with it.
        Play("wait 69");
        Assert.NotEqual(Color.red, text.color);
        Play("wait 1");
        Assert.Equal(Color.red, text.color);
        Assert.True(text.GetComponent<Animation>().enabled);
        // The level fails between 99.51 s and 100.51 s, which matches the 100 s start.
        Play("wait 28.5");
        Assert.False(gsh.level_fail.activeSelf);
        Play("wait 1");
        Assert.True(gsh.level_fail.activeSelf);
    }

    [Fact]
    public void Escape_pauses_and_resume_goes_on()
    {
        StartLevel(4);
        // The pause dialog and the stopped music follow the Escape key within 0.02 s, while time
        // slows to 0.0000001 only after a further 0.5 s, together with ad 3.
        Play("key Escape", "wait 0.02");
        Assert.True(gsh.pause_dailoug.activeSelf);
        Assert.Equal(1, Said("sound gpSound stops on music"));
        Play("wait 0.5");
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Said("ads: showAd 3"));
        Play("tap Gameplay_Script_Handler.resume_game_play");
        Assert.Equal(1, Time.timeScale);
        Assert.False(gsh.pause_dailoug.activeSelf);
        Assert.Equal(2, Said("sound gpSound plays on music"));
    }

    [Fact]
    public void Restart_reloads_the_level_and_home_goes_to_the_menu()
    {
        StartLevel(4);
        Play("tap Gameplay_Script_Handler.pause_game_play", "wait 1", "tap Gameplay_Script_Handler.restart_game_play", "wait 0.02");
        // Two loads of scene 2 are counted: one from StartLevel and one from the restart.
        Assert.Equal(2, Said("scene 2 loaded"));
        Assert.Equal(1, Time.timeScale);
        // Home leaves scene 2 for the menu scene, build index 1, with normal time restored.
        Play("tap Gameplay_Script_Handler.pause_game_play", "wait 1", "tap Gameplay_Script_Handler.home", "wait 0.02");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void Level_fail_shows_its_dialog_once_and_no_complete_after_it()
    {
        // Only 4 levels are unlocked, and failing level 4 must leave that count unchanged.
        StartLevel(4, 4);
        // Failing is tapped twice and completion once after it, but only one fail dialog, sound
        // and vibration follow, and no completion.
        Play("tap Gameplay_Script_Handler.level_fail_dailoug", "tap Gameplay_Script_Handler.level_fail_dailoug", "tap Gameplay_Script_Handler.level_complete_dailoug");
        Assert.Equal(1, Said("shown level_fail"));
        Assert.False(gsh.level_complete.activeSelf);
        Assert.Equal(1, Said("sound levelFail plays"));
        Assert.Equal(1, Said("vibrate"));
        Assert.False(Obj("Level4").activeSelf);
        // Time keeps its normal speed for about a second after the fail and is slowed between 0.9
        // s and 1.1 s, when ad 2 is shown.
        Play("wait 0.9");
        Assert.Equal(1, Time.timeScale);
        Play("wait 0.2");
        Assert.Equal(0.0000001f, Time.timeScale);
        Assert.Equal(1, Said("ads: showAd 2"));
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void Completing_the_newest_level_unlocks_the_next_and_asks_for_a_rating_only_the_first_time()
    {
        // Level 3 is the newest unlocked level here, so completing it raises unlockLevel from 3 to
        // 4 and asks for a rating.
        StartLevel(3, 3);
        Play("tap Gameplay_Script_Handler.level_complete_dailoug", "tap Gameplay_Script_Handler.level_complete_dailoug");
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
        Assert.True(gsh.rate_us_dialoug.activeSelf);
        Assert.Equal(1, Said("shown level_complete"));
        Assert.Equal(1, Said("sound levelComplete plays"));
        Assert.Equal(1, Said("vibrate"));
        // Rating opens the store link once, and not now closes the dialog while the complete
        // screen stays up.
        Play("tap Gameplay_Script_Handler.rateUSButton", "tap Gameplay_Script_Handler.not_now_rate", "wait 2");
        Assert.Equal(1, Said("open url market://"));
        Assert.False(gsh.rate_us_dialoug.activeSelf);
        Assert.True(gsh.level_complete.activeSelf);
        Assert.Equal(1, Said("ads: showAd 2"));

        // After a restart the same level is no longer the newest, so completing it again leaves
        // unlockLevel at 4 and shows no rating request.
        Play("tap Gameplay_Script_Handler.restart_game_play", "wait 0.02", "tap Gameplay_Script_Handler.level_complete_dailoug");
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel"));
        Assert.False(gsh.rate_us_dialoug.activeSelf);
    }

    [Fact]
    public void Next_returns_to_the_menu_from_where_the_showroom_loads_gameplay_again()
    {
        StartLevel(2);
        // Next after completion returns to the menu scene and stops the level-complete sound.
        Play("tap Gameplay_Script_Handler.level_complete_dailoug", "wait 2", "tap Gameplay_Script_Handler.next_button_pressed", "wait 0.02");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1, Said("sound levelComplete stops"));
        // From the menu, one level tap and one car selection load gameplay, build index 2, again.
        Play("tap Menus_Script_Handler.level_button_pressed 3", "tap VehicleSelection_Handler.selectCurrentCar", "wait 2.1");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void A_door_shows_the_axe_and_freezes_while_the_player_is_inside_and_hides_the_axe_3_s_after_start()
    {
        StartLevel(5);
        Assert.False(Obj("Axe").activeSelf || Obj("AttackButton").activeSelf);
        // Entering the door trigger shows the axe and attack button and freezes the door; leaving
        // hides the axe and frees the door.
        Play("enter doorHit");
        Assert.True(Obj("Axe").activeSelf && Obj("AttackButton").activeSelf);
        Assert.True(Obj("Door").GetComponent<Rigidbody>().isKinematic);
        Play("exit doorHit");
        Assert.False(Obj("Axe").activeSelf || Obj("Door").GetComponent<Rigidbody>().isKinematic);
        // Even with the player inside the trigger again, the axe and button are hidden after 3 s.
        Play("enter doorHit", "wait 3");
        Assert.False(Obj("Axe").activeSelf || Obj("AttackButton").activeSelf);
    }

    [Fact]
    public void The_brigade_freezes_when_the_player_touches_it()
    {
        StartLevel(7);
        // Touching the brigade trigger makes its body kinematic.
        Play("enter stopBirgade");
        Assert.True(Obj("brigadeBody").GetComponent<Rigidbody>().isKinematic);
    }

    [Theory]
    [InlineData(9, false)]
    [InlineData(10, true)]
    public void Traffic_is_kept_to_level_10(int level, bool traffic)
    {
        StartLevel(level);
        // Only level 10 leaves the traffic object active.
        Play("wait 0.1");
        Assert.Equal(traffic, Obj("TrafficOnInLev10").activeSelf);
    }
}
