/*
 * Runs the whole path from splash through menu level 1 and two select taps, then checks that
 * gameplay scene 2 shows Level1.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Game
{
    [Fact]
    public void Splash_menu_and_showroom_lead_into_a_level()
    {
        Play("wait 1", "tap Menus_Script_Handler.level_button_pressed 1", "tap VehicleSelection_Handler.selectCurrentCar",
            "tap VehicleSelection_Handler.selectCurrentCar", "wait 3");
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.True(Obj("Level1").activeSelf);
    }
}
