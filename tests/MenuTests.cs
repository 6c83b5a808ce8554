/*
 * Checks the splash, main menu and vehicle showroom from the outside. Each test drives the game
 * through Play with scripted steps such as waits, slider moves and taps on named handlers. It then
 * asserts on the active scene, object activity, PlayerPrefs values and how often a line was Said.
 * PlayerPrefs set before Play act as the starting save, and showroom tests first tap a level after
 * a one-second menu wait.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void Splash_plays_the_video_of_its_flag_then_loads_the_menu()
    {
        Play("wait 0.1");
        // A 0.1 s wait is enough for the splash video line to appear once and for build index 1 to
        // become active.
        Assert.Equal(1, Said("video Vital.mp4"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Sliders_set_and_save_the_volumes_which_come_back_at_the_next_launch()
    {
        Play("wait 1", "slide volumeSilder 0.3", "slide musicSilder 0.4");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.4f, Obj("music").GetComponent<AudioSource>().volume);
        Assert.Equal(1, Said("sound mmSound plays on music"));

        // A fresh Host launched with the same prefs stands for the next start, so the volumes must
        // come back from the saved values rather than from defaults.
        new Host().Launch(prefs);
        Play("wait 1");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.4f, Obj("musicSilder").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0.4f, Obj("music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void A_second_sound_manager_destroys_itself()
    {
        // The instance captured before scene 0 is reloaded must survive, and only one manager may
        // remain active after the reload.
        SoundManager_Script first = SoundManager_Script._instance;
        Play("wait 1");
        SceneManager.LoadScene(0);
        Play("wait 0.1");
        Assert.Same(first, SoundManager_Script._instance);
        Assert.Single(Engine.ActiveComponents().OfType<SoundManager_Script>());
    }

    [Fact]
    public void An_unlocked_level_is_stored_and_opens_the_showroom_a_locked_one_changes_nothing()
    {
        // With unlockLevel at 2, level 3 counts as locked: the tap must not open the showroom, and
        // Selected_level keeps its default of 1.
        PlayerPrefs.SetInt("unlockLevel", 2);
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 3");
        Assert.False(Obj("vehicleSelectionObject").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Selected_level", 1));

        Play("tap Menus_Script_Handler.level_button_pressed 2");
        Assert.True(Obj("vehicleSelectionObject").activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("Selected_level", 1));
    }

    [Theory]
    [InlineData(6, true)]
    [InlineData(8, false)]
    public void Showroom_start_hides_the_banner_and_shows_city_or_mountains_by_level(int level, bool city)
    {
        // An unlockLevel of 10 unlocks both cases, so level 6 expects the city and its skybox and
        // level 8 expects the mountains.
        PlayerPrefs.SetInt("unlockLevel", 10);
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed " + level);
        Assert.Equal(1, Said("ads: hideBanner"));
        Assert.Equal(city, Obj("City").activeSelf);
        Assert.Equal(!city, Obj("mountains").activeSelf);
        Assert.Equal(city ? "citySkybox" : "MountainSkybox", RenderSettings.skybox.name);
        Assert.False(Obj("leftButton").activeSelf);
        Assert.True(Obj("rightButton").activeSelf);
    }

    [Fact]
    public void Browsing_moves_the_camera_switches_engine_sound_and_stats_and_stamps_a_locked_car()
    {
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.SelectionButtonEvent Right", "wait 1");
        // After one second the camera is only part way, between z 3 and 5, and after another
        // second it rests at 8, so the move is gradual rather than a jump.
        Assert.InRange(Obj("vehicleSelection_Cam").transform.position.z, 3, 5);
        Play("wait 1");
        Assert.Equal(8, Obj("vehicleSelection_Cam").transform.position.z);
        // Only the engine sound of car 1, the car now shown, is enabled.
        Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(0, 4).Select(i => Obj("vehicleRev" + i).GetComponent<AudioSource>().enabled));
        Assert.True(Obj("vehicleStats1").activeSelf);
        Assert.False(Obj("vehicleStats0").activeSelf);
        Assert.True(Obj("carLocked").activeSelf);
        Assert.Equal("500", Obj("carLockedCost").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Obj("selectButton").activeSelf);

        // Two more Right taps reach index 3, the last of the four cars, where the right button is
        // hidden.
        Play("tap VehicleSelection_Handler.SelectionButtonEvent Right", "tap VehicleSelection_Handler.SelectionButtonEvent Right");
        Assert.False(Obj("rightButton").activeSelf);
    }

    [Fact]
    public void Car_0_is_never_locked()
    {
        // Car 0 shows as unlocked even when its stored flag is 0.
        PlayerPrefs.SetInt("Car0", 0);
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.SelectionButtonEvent Right",
            "tap VehicleSelection_Handler.SelectionButtonEvent Left");
        Assert.False(Obj("carLocked").activeSelf);
        Assert.True(Obj("selectButton").activeSelf);
        Assert.False(Obj("unlockButton").activeSelf);
    }

    [Fact]
    public void Unlocking_takes_the_cost_only_when_the_coins_reach_it_and_unlocks_only_the_car_shown()
    {
        // 499 coins are one short of the 500 cost, so the unlock must show insufficientCoins and
        // leave the coins and Car1 unchanged.
        PlayerPrefs.SetInt("TotalCoins", 499);
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.SelectionButtonEvent Right",
            "tap VehicleSelection_Handler.unlockCar");
        Assert.True(Obj("insufficientCoins").activeSelf);
        Assert.Equal(499, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));
        Play("tap VehicleSelection_Handler.openStore");
        Assert.False(Obj("insufficientCoins").activeSelf);

        // At exactly 500 coins the cost is taken down to 0, and only Car1 is set.
        PlayerPrefs.SetInt("TotalCoins", 500);
        Play("tap VehicleSelection_Handler.unlockCar");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
        Assert.False(Obj("carLocked").activeSelf);
        Assert.True(Obj("selectButton").activeSelf);
    }

    [Fact]
    public void Selecting_opens_the_colour_picker_first_then_saves_the_car_and_loads_gameplay()
    {
        // The first selectCurrentCar only opens the colour picker and saves no car.
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.selectCurrentCar");
        Assert.True(Obj("colorPicker0").activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("selectedCar", -1));

        // The scene is still index 1 at 1.9 s and becomes 2 by 2.1 s, and the loading screen must
        // be shown before scene 2 loads.
        Play("tap VehicleSelection_Handler.selectCurrentCar", "wait 1.9");
        Assert.Equal(0, PlayerPrefs.GetInt("selectedCar", -1));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Play("wait 0.2");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(log.ToString().IndexOf("shown loadingScreenObject") < log.ToString().IndexOf("scene 2 loaded"));
    }

    [Fact]
    public void Back_hides_the_showroom()
    {
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.backVehicleSelection");
        Assert.False(Obj("vehicleSelectionObject").activeSelf);
    }
}
