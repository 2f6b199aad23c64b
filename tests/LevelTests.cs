/*
 * Plays through level interactions on the shared host. Each test starts a level, sends look, tap,
 * drag and wait commands, and then checks components, tags, names, played clips and the log.
 * Several tests also check that opening an area adds a point at a fixed index in Granny's patrol
 * list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Collects all live objects of one name, whereas GameObject.Find returns just one.
    /// </summary>
    static GameObject[] Named(string name) => Engine.Live.Where(o => o.name == name).ToArray();

    [Fact]
    public void DayIntroHidesThePlayerControlsForAWhile()
    {
        // Skips StartLevel because its eight-second wait would pass the intro being checked.
        Host.Start();
        Do("tap StartSceneM.Play", "wait 1");
        var start = Get<StartManager>("StartManager");
        // One second in, the intro camera and day text show while every control and the first
        // FalseForStart object are hidden; by four seconds the controls and player are back.
        Assert.True(start.StartCam.activeSelf && start.DayText.activeSelf);
        Assert.All(start.Manager.Controls, c => Assert.False(c.activeSelf));
        Assert.False(start.FalseForStart[0].activeSelf);
        Do("wait 3");
        Assert.False(start.StartCam.activeSelf || start.DayText.activeSelf);
        Assert.True(start.Player.activeSelf);
        Assert.All(start.Manager.Controls, c => Assert.True(c.activeSelf));
    }

    [Fact]
    public void InspectThenCarryAndDrop()
    {
        StartLevel();
        var knife = GameObject.Find("Knife");
        // Looking at an item offers the action button. The first Get opens inspection, which
        // prints the item's story line and pauses time.
        Do("look Knife");
        Assert.True(Manager.ActionButton.activeSelf);
        Assert.Contains("Story: A kitchen knife", Do("tap GetItem.Get"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Manager.SeeTools[0].activeSelf);
        // During inspection the knife sits at y -38.2 and can be turned by dragging.
        Assert.Equal(-38.2f, knife.transform.position.y, 3);
        var turned = knife.transform.rotation;
        Do("drag 30 0");
        Assert.NotEqual(turned, knife.transform.rotation);
        float z = knife.transform.position.z;
        Do("tap SeeCamera.PlusPosition", "tap SeeCamera.PlusPosition", "tap SeeCamera.PlusPosition", "tap SeeCamera.PlusPosition");
        Assert.Equal(z + 0.3f, knife.transform.position.z, 3);
        for (int i = 0; i < 7; i++) Do("tap SeeCamera.MinusPosition");
        Assert.Equal(z - 0.3f, knife.transform.position.z, 3);
        Do("tap SeeCamera.ResetRot");
        Assert.Equal(Quaternion.identity, knife.transform.rotation);
        // Leaving inspection puts the knife in hand under the main camera, shows Drop and resumes
        // time.
        Do("tap GetItem.OutSee");
        Assert.Same(Camera.main.transform, knife.transform.parent);
        Assert.True(Manager.DropButton.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Once dropped, the knife has no parent and is still moving a second later.
        Do("tap GetItem.Drop", "wait 1");
        Assert.Null(knife.transform.parent);
        Assert.True(knife.GetComponent<Rigidbody>().velocity.magnitude > 0);
        // Because the knife has been seen, a second Get goes straight to the hand without pausing
        // time.
        Do("look Knife", "tap GetItem.Get");
        Assert.Same(Camera.main.transform, knife.transform.parent);
        Assert.Equal(1, Time.timeScale);
        // Repeats drop and pick-up to check that the cycle still ends with the knife free.
        Do("tap GetItem.Drop", "wait 1", "look Knife", "tap GetItem.Get", "tap GetItem.Drop", "wait 1");
        Assert.Null(knife.transform.parent);
    }

    [Fact]
    public void CrouchTogglesHeightSpeedAndButton()
    {
        StartLevel();
        // Crouching halves the controller height from 2 to 1, cuts joystick speed from 0.4 to 0.1
        // and flips the button's up vector; a second tap restores all three.
        Do("tap GetItem.Down");
        Assert.Equal(1f, Manager.PlayerContr.height);
        Assert.Equal(0.1f, Manager.SpeedJoystick, 3);
        Assert.Equal(-1, Manager.DownButton.up.y, 3);
        Do("tap GetItem.Down");
        Assert.Equal(2f, Manager.PlayerContr.height);
        Assert.Equal(0.4f, Manager.SpeedJoystick, 3);
        Assert.Equal(1, Manager.DownButton.up.y, 3);
    }

    [Fact]
    public void PauseAndRadio()
    {
        StartLevel();
        Do("tap GetItem.OpenPause");
        Assert.True(Manager.PauseUI.activeSelf && Time.timeScale == 0);
        Do("tap GetItem.ClosedPause");
        Assert.False(Manager.PauseUI.activeSelf || Time.timeScale == 0);
        // With empty hands the radio shows nothing; with Kaseta in hand it shows its text and
        // pauses time.
        UseOn("Radio");
        Assert.False(Manager.RadioTXT.activeSelf);
        Take("Kaseta");
        UseOn("Radio");
        Assert.True(Manager.RadioTXT.activeSelf && Time.timeScale == 0);
        Do("tap GetItem.TXToff");
        Assert.False(Manager.RadioTXT.activeSelf || Time.timeScale == 0);
        Do("tap GetItem.ToMenu");
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void DoorsOpenWithTheirTools()
    {
        StartLevel();
        var door = Get<Door_Unblock>("Door");
        // The first use sets Block and plays the Skrip clip, and the second use clears it.
        UseOn("Door");
        Assert.True(door.Anim.GetBool("Block"));
        Assert.Equal("Skrip", door.GetComponent<AudioSource>().Played[0].name);
        UseOn("Door");
        Assert.False(door.Anim.GetBool("Block"));
        // Looking away hides the use button.
        Do("look PlayerPoint");
        Assert.False(Manager.UsingButton.activeSelf);

        var iron = GameObject.Find("Door_Iron");
        // Without the tool, the iron door only reports the lock and keeps its name.
        Assert.Contains("INFO: Need to open the lock", UseOn("Door_Iron"));
        Assert.Equal("Door_Iron", iron.name);
        // With Шило in hand it plays the Hack trigger and 1.4 seconds later reports open, renames
        // itself Door and sets Block.
        Take("Шило");
        UseOn("Door_Iron");
        Assert.Contains("Hack", iron.GetComponent<Animator>().Triggers);
        Assert.Contains("INFO: The door is open", Do("look Radio", "wait 1.4"));
        Assert.Equal("Door", iron.name);
        Assert.True(iron.GetComponent<Animator>().GetBool("Block"));
        Assert.NotNull(GameObject.Find("Radio"));
        Do("wait 3");
        // Opening the iron door makes StartRoomPoint patrol point index 6; the knife door below
        // adds GaragePoint at index 7.
        Assert.Same(Manager.grannyAI.StartRoomPoint.transform, Manager.grannyAI.Points[6]);

        // Empties the hand first so the knife can be taken.
        Do("tap GetItem.Drop");
        Take("Knife");
        var knifeDoor = GameObject.Find("Door_Knife");
        Assert.Contains("INFO: The door is open", UseOn("Door_Knife"));
        Assert.Equal("Door", knifeDoor.name);
        Do("wait 0.1");
        Assert.Same(Manager.grannyAI.GaragePoint.transform, Manager.grannyAI.Points[7]);
    }

    [Fact]
    public void LocksBoardAndTheWayOut()
    {
        StartLevel();
        // All Block objects are collected up front so each can be checked after unlocking.
        var locks = Named("Block").Select(b => b.GetComponent<Door>()).ToArray();
        // With nothing in hand a lock logs the closed line. The Key on Block 1 logs it a second
        // time and leaves a lock kinematic, so the Key goes to Block 2 and RedKey to Block 1.
        UseOn("Block");
        Assert.Contains("Закрыто", Engine.Log);
        Take("Key");
        UseOn("Block 1");
        Assert.Equal(2, Engine.Log.Count(l => l == "Закрыто"));
        Assert.True(locks[0].GetComponent<Rigidbody>().isKinematic);
        UseOn("Block 2");
        Do("tap GetItem.Drop");
        Take("RedKey");
        UseOn("Block 1");
        Do("tap GetItem.Drop");
        // Once both keys are used, every lock has physics on, has no parent and is untagged, its
        // OpenDoor is tagged Use and its sound is enabled.
        foreach (var block in locks)
        {
            Assert.False(block.GetComponent<Rigidbody>().isKinematic);
            Assert.Null(block.transform.parent);
            Assert.Equal(("Untagged", "Use"), (block.tag, block.OpenDoor.tag));
            Assert.True(block.GetComponent<AudioSource>().enabled);
        }
        // Opening the locks also adds VannaPoint as patrol point index 8.
        Assert.Same(Manager.grannyAI.VannaPoint.transform, Manager.grannyAI.Points[8]);
        var mainDoor = Manager.MainDoorScr.gameObject;
        // The main door cannot be used until Derevo is knocked loose with the screwdriver, which
        // tags the door Use.
        Assert.Equal("Untagged", mainDoor.tag);
        Take("Screwdriver");
        UseOn("Derevo");
        Assert.False(Get<Rigidbody>("Derevo").isKinematic);
        Assert.Equal("Use", mainDoor.tag);
        UseOn("Door 2");
        Assert.True(mainDoor.GetComponent<Animator>().GetBool("Block"));
        // The Skrip clip must have played exactly once.
        Assert.Equal("Skrip", mainDoor.GetComponent<AudioSource>().Played.Single().name);

        var end = Get<End>("End");
        // Reaching End reopens the main door and swaps Granny for FinishGranny. EndPapier shows
        // after 2.1 seconds and the menu loads about nine seconds in.
        Do("look End");
        Assert.False(mainDoor.GetComponent<Animator>().GetBool("Block"));
        Assert.False(end.Granny.activeSelf);
        Assert.True(end.FinishGranny.activeSelf);
        Do("wait 2.1");
        Assert.True(end.EndPapier.activeSelf);
        Do("wait 7");
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void ButtonRoomsGrateAndGround()
    {
        StartLevel();
        // The button turns itself and SphereAct green and starts OpenDoor's animator.
        UseOn("Button");
        Assert.Equal("GreenButton", Get<Renderer>("Button").material.name);
        Assert.Equal("GreenButton", Manager.SphereAct.GetComponent<Renderer>().material.name);
        Assert.True(Manager.OpenDoor.GetComponent<Animator>().enabled);
        // Room_1 and Room_2 move the player to fixed x positions.
        UseOn("Room_1");
        Assert.Equal(101.507f, Manager.Player.transform.position.x, 3);
        UseOn("Room_2");
        Assert.Equal(105.7f, Manager.Player.transform.position.x, 3);
        Take("Screwdriver");
        UseOn("Resheto");
        Assert.True(Manager.Resheto_1.GetComponent<Animator>().enabled && Manager.Resheto_2.GetComponent<Animator>().enabled);
        Do("tap GetItem.Drop");
        Take("Lopata");
        var lopata = Manager.itemObj;
        // The shovel is hidden while the ground animates and is shown again after 1.3 seconds.
        UseOn("Ground");
        Assert.True(Get<Animator>("Ground").enabled);
        Assert.False(lopata.activeSelf);
        Do("wait 1.3");
        Assert.True(lopata.activeSelf);
    }

    [Fact]
    public void WardrobeHidesThePlayer()
    {
        StartLevel();
        var shkaf = GameObject.Find("Shkaf");
        var player = Manager.Player;
        // Hiding disables the player and the controls and shows the wardrobe's first child and the
        // Out button; ShkafOut reverses each of these.
        UseOn("Shkaf");
        Do("wait 1");
        Assert.All(Manager.Controls, c => Assert.False(c.activeSelf));
        Assert.True(shkaf.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(player.activeSelf);
        Assert.True(Manager.OutButton.activeSelf);
        Do("tap GetItem.ShkafOut");
        Assert.All(Manager.Controls, c => Assert.True(c.activeSelf));
        Assert.False(shkaf.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(player.activeSelf);
        Assert.False(Manager.OutButton.activeSelf);
        // Unblocking toggles: the first tap enables the wardrobe camera and animator, the second
        // disables both and leaves the player active.
        Do("tap Shkaf.Unblocking");
        Assert.True(shkaf.GetComponent<Shkaf>().cam.enabled && shkaf.GetComponent<Animator>().enabled);
        Do("tap Shkaf.Unblocking", "wait 1");
        Assert.False(shkaf.GetComponent<Shkaf>().cam.enabled || shkaf.GetComponent<Animator>().enabled);
        Assert.True(player.activeSelf);
    }

    [Fact]
    public void KeypadOpensOnlyWithTheCode()
    {
        StartLevel();
        var code = Get<Code>("Code");
        // The code to type is the text shown on Papier.
        Assert.Equal(code.UnblockCode, Get<TMPro.TextMeshPro>("Papier").text);
        Do("look Code");
        Assert.True(Manager.GetComponent<CodeBlock>().CodePanel.activeSelf);
        Do("look PlayerPoint");
        Assert.False(Manager.GetComponent<CodeBlock>().CodePanel.activeSelf);
        Do("look Code");
        // Picks a digit whose four-fold repeat cannot equal the code: 9, or 8 when the code is
        // 9999.
        string wrong = code.UnblockCode == "9999" ? "8" : "9";
        Do("tap CodeBlock.Number__" + wrong, "tap CodeBlock.Number__" + wrong, "tap CodeBlock.Number__" + wrong);
        // Typed digits fill codeNum from the left with - for empty places, and a fourth wrong
        // digit resets all four displays to -.
        Assert.Equal(wrong + wrong + wrong + "-", Manager.GetComponent<CodeBlock>().codeNum);
        Do("tap CodeBlock.Number__" + wrong);
        Assert.Equal("----", string.Concat("1234".Select(i => Get<Text>("Number_" + i).text)));
        Assert.False(code.Unblock);
        foreach (char digit in code.UnblockCode) Do("tap CodeBlock.Number__" + digit);
        // The right code tags the keypad Finish, sets Unblock and opens the door; looking away
        // then closes the panel.
        Assert.Equal("Finish", code.tag);
        Assert.True(code.Unblock);
        Assert.True(code.Door.GetComponent<Animator>().GetBool("Open"));
        Do("look Door");
        Assert.False(Manager.GetComponent<CodeBlock>().CodePanel.activeSelf);
    }

    [Fact]
    public void CraftingNeedsDartGreenBlueInOrder()
    {
        // Craft restarts the level each time. Putting the flasks in the wrong slots keeps the dart
        // and makes no DeadDart.
        Craft("Dart", "Blue flask", "Green flask");
        Assert.NotNull(GameObject.Find("Dart"));
        Assert.Null(GameObject.Find("DeadDart(Clone)"));

        Craft("Dart", "Green flask", "Blue flask");
        Assert.Null(GameObject.Find("Dart") ?? GameObject.Find("Green flask") ?? GameObject.Find("Blue flask"));
        // The right order uses up all three items and spawns the DeadDart clone at DropPoint.
        Assert.Equal(Get<Transform>("DropPoint").position, GameObject.Find("DeadDart(Clone)").transform.position);
    }

    [Fact]
    public void PictureFallsThenSounds()
    {
        StartLevel();
        // Looking at the picture makes it fall, and the Padenie clip plays exactly once within 0.6
        // seconds.
        Do("look Picture");
        Assert.False(Get<Rigidbody>("Picture").isKinematic);
        Do("wait 0.6");
        Assert.Equal("Padenie", Get<AudioSource>("Picture").Played.Single().name);
    }

    [Fact]
    public void OneOfEachRandomGroupSpawns()
    {
        StartLevel();
        // Exactly one object of each random group is active.
        var spawn = Get<RandomSpawnManager>("RandomSpawnManager");
        foreach (var group in new[] { spawn.RedKey, spawn.FlureGreen, spawn.FlureBlue, spawn.Dart })
            Assert.Single(group, o => o.activeSelf);
    }
}
