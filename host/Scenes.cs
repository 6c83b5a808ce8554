// The editor's part: builds the three scenes as the game's scenes hold them, each object named after
// the field that holds it. Scene 0 is the splash with the persistent sound manager, scene 1 the menu
// with the vehicle showroom, scene 2 the gameplay with ten levels.
using System.Linq;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // The keys are build indexes, so SceneManager.LoadScene(2) builds Gameplay when the frame
        // that asked for it ends.
        Engine.scenes[0] = Splash;
        Engine.scenes[1] = Menu;
        Engine.scenes[2] = Gameplay;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        // The parent is set before activation, so an object made active under an inactive parent
        // stays inactive in the hierarchy.
        g.transform.SetParent(parent?.transform);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Assets are bare objects that carry only a name.
    /// </summary>
    static T Asset<T>(string name) where T : Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// The index is appended to each name, so Many("Level", 11) gives Level0 to Level10. Unlike
    /// Make, these objects start inactive unless asked otherwise.
    /// </summary>
    static GameObject[] Many(string name, int count, GameObject parent = null, bool active = false)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + i, parent, active)).ToArray();
    }

    static void Splash()
    {
        SoundManager_Script sound = Add<SoundManager_Script>("SoundManager_Script");
        sound.gameObject.AddComponent<AudioListener>();
        foreach (string child in new[] { "music", "effects", "buttonClickSource", "levelEndSource" })
            Add<AudioSource>(child, sound.gameObject);
        sound.volumeSilder = Add<Slider>("volumeSilder", sound.gameObject);
        sound.musicSilder = Add<Slider>("musicSilder", sound.gameObject);
        // Both sliders start at 1 before the handlers are attached on the next lines, so this
        // first value reaches neither handler.
        sound.volumeSilder.value = sound.musicSilder.value = 1;
        // The value passed to the listener is dropped, and each handler is called with no
        // argument.
        sound.volumeSilder.onValueChanged = v => sound.changeVolume();
        sound.musicSilder.onValueChanged = v => sound.changeMusic_Vol();
        sound.mmSound = Asset<AudioClip>("mmSound");
        sound.gpSound = Asset<AudioClip>("gpSound");
        sound.buttonClick = Asset<AudioClip>("buttonClick");
        sound.levelFail = Asset<AudioClip>("levelFail");
        sound.levelComplete = Asset<AudioClip>("levelComplete");
        ConsoliAds.Instance.rateUsURL = "market://details?id=com.example.firefighter";
        Add<SplashVideo>("SplashVideo").vitalSplash = true;
    }

    static void Menu()
    {
        Menus_Script_Handler menu = Add<Menus_Script_Handler>("Menus_Script_Handler");
        menu.loadingScreenObject = Make("loadingScreenObject", null, false);
        // Car ids index this array: car 0 costs nothing and car 3 costs 3000 coins.
        Add<MyStoreHandler>("MyStoreHandler").carCost = new[] { 0, 500, 1500, 3000 };

        // The showroom starts inactive, so its handler is not woken when the menu loads.
        // Menus_Script_Handler.level_button_pressed activates it and then calls initializeData.
        GameObject showroom = Make("vehicleSelectionObject", null, false);
        VehicleSelection_Handler v = menu.vehicleSelection = showroom.AddComponent<VehicleSelection_Handler>();
        v.vehicleSelectionObject = showroom;
        // There is one camera target z per car. The loop below puts car i at that z, so car 2
        // stands at z 16.
        v.cameraLookAt_ZAxis = new float[] { 0, 8, 16, 24 };
        v.vehicleSelection_Cam = Make("vehicleSelection_Cam");
        v.vehicleSelection_Cam.transform.position = new Vector3(5, 2, 0);
        v.rightButton = Make("rightButton", showroom);
        v.leftButton = Make("leftButton", showroom);
        v.selectButton = Make("selectButton", showroom);
        // The locked notice, the unlock button and the insufficient-coins message start hidden.
        // The arrows, the select button and the coin bar start shown.
        v.carLocked = Make("carLocked", showroom, false);
        Add<Text>("carLockedCost", v.carLocked);
        v.unlockButton = Make("unlockButton", showroom, false);
        v.insufficientCoins = Make("insufficientCoins", showroom, false);
        v.videoCoins = Make("videoCoins", showroom);
        v.unlockCarsOnly = Make("unlockCarsOnly", showroom);
        v.coinBar = Make("coinBar", showroom);
        v.showStats = true;
        // Stats and colour pickers are hidden children of the showroom, one per car, while the
        // four cars stand active at the scene root.
        v.vehicleStats = Many("vehicleStats", 4, showroom);
        v.colorPicker = Many("colorPicker", 4, showroom);
        v.vehicleRev = Many("vehicleRev", 4, null, true);
        for (int i = 0; i < 4; i++)
        {
            AudioSource engine = v.vehicleRev[i].AddComponent<AudioSource>();
            engine.clip = Asset<AudioClip>("engine" + i);
            // Only car 0's engine sound starts enabled.
            engine.enabled = i == 0;
            v.vehicleRev[i].transform.position = new Vector3(0, 0, v.cameraLookAt_ZAxis[i]);
        }
        v.mountains = Make("mountains");
        // The mountains start shown and the city hidden. Both skyboxes are named assets only.
        v.City = Make("City", null, false);
        v.citySkybox = Asset<Material>("citySkybox");
        v.MountainSkybox = Asset<Material>("MountainSkybox");
    }

    static GameObject Dialog(string name)
    {
        // Builds a hidden dialog holding a Title object and a Panel with a Text named after the
        // dialog, such as objective_dailougText.
        GameObject dialog = Make(name, null, false);
        Make(name + "Title", dialog);
        Add<Text>(name + "Text", Make(name + "Panel", dialog));
        return dialog;
    }

    static GameObject Steps(string name, int count)
    {
        // Builds a hidden tutorial whose Panel holds the steps, all inactive:
        // Steps("TutorialCamera", 2) gives TutorialCameraStep0 and TutorialCameraStep1.
        GameObject tutorial = Make(name, null, false);
        Many(name + "Step", count, Make(name + "Panel", tutorial));
        return tutorial;
    }

    static void Gameplay()
    {
        Gameplay_Script_Handler g = Add<Gameplay_Script_Handler>("Gameplay_Script_Handler");
        g.objective_dailoug = Dialog("objective_dailoug");
        g.secObjective_dailoug = Dialog("secObjective_dailoug");
        // Ten main objectives, one per level.
        g.objectiveText = new[]
        {
            "Have your breakfast before the shift.", "Drive to the fire station.", "Suit up and take the fire truck to the fire.",
            "A house is burning: drive the truck there.", "Put out the fire at the factory.", "Drive home after the shift.",
            "The mall is on fire: get there in time.", "Drive to the station for the night shift.",
            "Put out the fire in the city block.", "Put out the fire in the office with the extinguisher."
        };
        g.secObjective = Enumerable.Range(0, 10).Select(i => "Secondary objective " + i + ": take the fire truck to the fire.").ToArray();
        // All ten secondary objectives share one pattern except the last, which is replaced.
        g.secObjective[9] = "Walk home.";
        g.gp_1 = Make("gp_1", null, false);
        g.gp_2 = Make("gp_2", null, false);
        g.gp_3 = Make("gp_3", null, false);
        g.loadingScreenObject = Make("loadingScreenObject", null, false);
        g.pause_dailoug = Make("pause_dailoug", null, false);
        g.level_fail = Make("level_fail", null, false);
        g.level_complete = Make("level_complete", null, false);
        g.rate_us_dialoug = Make("rate_us_dialoug", null, false);

        g.totalLevels_Parent = Make("totalLevels_Parent");
        // Creates eleven inactive levels under the parent. Index 0 is left empty, so level n is
        // levels[n].
        GameObject[] levels = Many("Level", 11, g.totalLevels_Parent);
        for (int i = 1; i <= 10; i++)
        {
            foreach (string spawn in new[] { "carSpawn", "playerSpawn", "truckSpawn" })
                Make(spawn + i, levels[i]).transform.position = new Vector3(100 * i, 0, spawn.Length);
            if (i == 5)
            {
                // Only level 5 has a door: the doorHit object gets a BoxCollider, and the door is
                // a Rigidbody on a separate object.
                doorHit door = Add<doorHit>("doorHit", levels[i]);
                door.gameObject.AddComponent<BoxCollider>();
                door.Door = Add<Rigidbody>("Door", levels[i]);
                // The axe and the attack button sit at the scene root, and
                // WeaponAndAttackOffOnLevels is handed the same two objects.
                door.Axe = Make("Axe");
                door.AttackButton = Make("AttackButton");
                WeaponAndAttackOffOnLevels weapons = Add<WeaponAndAttackOffOnLevels>("WeaponAndAttackOffOnLevels");
                weapons.Weapon = door.Axe;
                weapons.Attack = door.AttackButton;
            }
            if (i == 3)
                Entry("onFootEntry", levels[i], false);
            if (i == 7)
                Add<stopBirgade>("stopBirgade", levels[i]).rb = Add<Rigidbody>("brigadeBody", levels[i]);
            // Each level's completion trigger starts hidden.
            Make("levelCompleteTrigger" + i, levels[i], false);
        }
        Add<TrafficOnInLev10>("TrafficOnInLev10");

        g.Tutorialjoystick = Steps("Tutorialjoystick", 4);
        g.TutorialCamera = Steps("TutorialCamera", 2);
        g.fadeToBlack = Add<Animator>("fadeToBlack", null, false).gameObject;
        g.vehicleControls = Make("vehicleControls", null, false);
        g.thirdPersonControl = Make("thirdPersonControl", null, false);
        // The control buttons, joystick area, jump button and pads sit under the hidden
        // thirdPersonControl, so they stay inactive until it is shown.
        Make("controlButtons", g.thirdPersonControl);
        GameObject pads = Make("joystickArea", g.thirdPersonControl);
        Make("jumpButton", pads);
        Add<Image>("cameraPad", pads);
        // The joystick object carries both the joystick component and an Image.
        Add<InvectorJoystick>("joystick", pads).gameObject.AddComponent<Image>();

        g.thirdPersonPlayerCam = Make("thirdPersonPlayerCam", null, false);
        g.vehicleCam = Add<RCC_Camera>("vehicleCam", null, false).gameObject;
        g.thirdPersonPlayer = Add<vThirdPersonController>("thirdPersonPlayer", null, false).gameObject;
        // The player is tagged Player and carries a Collider, which Host passes as the other
        // collider for enter and exit.
        g.thirdPersonPlayer.tag = "Player";
        g.thirdPersonPlayer.AddComponent<Collider>();
        // Civil clothes are shown and firefighter clothes hidden at the start.
        g.civilClothes = Make("civilClothes", g.thirdPersonPlayer);
        g.fireFighterClothes = Make("fireFighterClothes", g.thirdPersonPlayer, false);
        g.playerCar = Add<RCC_CarControllerV3>("playerCar", null, false).gameObject;
        g.playerCar.AddComponent<RCC_CameraConfig>();
        g.playerFireTruck = Add<RCC_CarControllerV3>("playerFireTruck", null, false).gameObject;
        g.playerCarEnter = Entry("playerCarEnter", null, true);
        g.playerTruckEnter = Entry("playerTruckEnter", null, true);

        TimeScript timer = Add<TimeScript>("timerBg", null, false);
        // The timer object starts hidden with mm_ss set, and the Animation on its text starts
        // disabled.
        timer.mm_ss = true;
        timer.TimerText = Add<Text>("TimerText", timer.gameObject);
        timer.TimerText.gameObject.AddComponent<Animation>().enabled = false;
        g.timerBg = timer.gameObject;

        g.hoseInHand_Person = Make("hoseInHand_Person", null, false);
        g.hoseInHand_Person_Dummy1 = Add<Animator>("hoseInHand_Person_Dummy1", null, false).gameObject;
        g.hoseInHand_Person_Dummy2 = Add<Animator>("hoseInHand_Person_Dummy2", null, false).gameObject;
        g.hoseInHand_Person_Dummy3 = Add<Animator>("hoseInHand_Person_Dummy3", null, false).gameObject;
        g.hoseInHand_Person_Dummy4 = Add<Animator>("hoseInHand_Person_Dummy4", null, false).gameObject;
        AudioSource water = Add<AudioSource>("sprayWater", null, false);
        water.clip = Asset<AudioClip>("waterSpray");
        g.sprayWater = water.gameObject;
        g.fireInHand_Extinguisher = Make("fireInHand_Extinguisher", null, false);
        g.civilClothes_tex = Asset<Texture>("civilClothes_tex");
        g.firefighterClothes_tex = Asset<Texture>("firefighterClothes_tex");
        g.pantsMaterial = Asset<Material>("pantsMaterial");
        g.fireSlider = Add<Slider>("fireSlider", null, false);
        g.imageParent = Add<Image>("imageParent", g.fireSlider.gameObject);
        g.imageFiller = Add<Image>("imageFiller", g.fireSlider.gameObject);
        // Set up to match what Update reads: the fire of level N at N - 1, but those of levels 7 and 10 at 7 and 10.
        int[] fireLevel = { 1, 2, 3, 4, 5, 6, 0, 7, 9, 0, 10 };
        // Fires are active at the scene root. fireInLevels[4] goes to x 530, beside level 5's
        // spawns at x 500, while indices 6 and 9 get 0 and sit at x 30, away from every level's
        // spawns.
        g.fireInLevels = Many("fireInLevels", 11, null, true);
        for (int i = 0; i < 11; i++)
            g.fireInLevels[i].transform.position = new Vector3(100 * fireLevel[i] + 30, 0, 40);
        g.firePrefabInLevels = new GameObject[0];
        // The siren is active at the root with its clip set.
        g.siren = Add<AudioSource>("siren");
        g.siren.clip = Asset<AudioClip>("siren");

        g.Cutscene1 = Make("Cutscene1", null, false);
        g.Cutscene2 = Make("Cutscene2", null, false);
        // The map starts shown, while both cutscenes and the skip button start hidden.
        g.Map = Make("Map");
        g.Skipbutton = Make("Skipbutton", null, false);
        // Each breakfast or back-home group is hidden and has inactive children numbered from 0,
        // such as GO_ECS_Breakfast0 and GO_ECS_Breakfast1.
        g.GO_ECS_Breakfast = Make("GO_ECS_Breakfast", null, false);
        Many("GO_ECS_Breakfast", 2, g.GO_ECS_Breakfast);
        g.GO_CCS_Breakfast = Make("GO_CCS_Breakfast", null, false);
        Many("GO_CCS_Breakfast", 2, g.GO_CCS_Breakfast);
        g.GO_CCS_BackHome = Make("GO_CCS_BackHome", null, false);
        Many("GO_CCS_BackHome", 1, g.GO_CCS_BackHome);
    }

    // A vehicle's entry is hidden until the level shows it; a trigger that reloads the on-foot controls is not.
    static GameObject Entry(string name, GameObject parent, bool vehicle)
    {
        PlayerEntering_Car entry = Add<PlayerEntering_Car>(name, parent, !vehicle);
        // SendTrigger checks this BoxCollider and refuses a contact while it is disabled.
        entry.gameObject.AddComponent<BoxCollider>();
        // Exactly one of the two control flags is set, chosen by the vehicle argument.
        entry.enableCarControls = vehicle;
        entry.enableThirdPersonControl = !vehicle;
        return entry.gameObject;
    }
}
