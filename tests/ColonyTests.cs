/*
 * xUnit tests that play the Colony and Benchmark scenes through the host. Each test starts the
 * host, loads a scene with a Do command, then issues look, tap and wait commands and checks
 * objects found by Get, GameObject.Find or Engine.Live. Some tests search the lines that Do
 * returns for a text's new value. These finders all go through Engine.Live, so hidden or destroyed
 * objects count as absent.
 */
using System.Linq;
using TMPro;
using TMPro.Examples;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

public class ColonyTests : GameTest
{
    static void LoadColony()
    {
        Host.Start();
        Do("load Colony");
    }

    static int Trees => GameObject.FindGameObjectsWithTag("Tree").Length;

    [Fact]
    public void ChoppingATreeGivesWood()
    {
        LoadColony();
        var game = Get<GameManager>("GameManager");
        Do("look MainTower");
        Assert.True(game.GetPanel.activeSelf);
        Do("look Krovat");
        Assert.False(game.GetPanel.activeSelf);
        Do("look Tree", "tap GameManager.Shoot");
        Assert.False(game.GetPanel.activeSelf);
        Assert.Equal(8, Get<TreeHP>("Tree").HP);
        Assert.Equal("Attack", game.AxeObj.GetComponent<Animator>().Triggers.Single());
        Assert.Contains("DerevoTxt: Дерево: 3", Do("tap GameManager.Shoot", "tap GameManager.Shoot", "tap GameManager.Shoot", "tap GameManager.Shoot"));
        Assert.Equal(2, Trees);
        Assert.Equal(new[] { "Еда: 0", "Колонисты: 0", "Железо: 0" }, new[] { "footTxt", "KolonistyTxt", "MetallTxt" }.Select(t => Get<Text>(t).text));
    }

    [Fact]
    public void WoodcutterFellsATreeNearThePlayerThenMovesOn()
    {
        LoadColony();
        var lesnik = GameObject.Find("Lesnik");
        var player = GameObject.Find("Player");
        // Index 2 is the third Tree-tagged object in scene order, because the stub lists live
        // objects in the order they were built.
        GameObject.FindGameObjectsWithTag("Tree")[2].GetComponent<TreeHP>().HP = 0;
        // The waits follow one another, so the checks come after about 14, 15, 19.1 and 44.1
        // seconds of waiting in all.
        Do("wait 14");
        Assert.True(Vector3.Distance(lesnik.transform.position, player.transform.position) < 0.01f);
        Assert.Equal(2, Trees);
        Do("wait 1");
        // Between (1, 6) and (0, 9), the last tree adds 3 wood, the same amount the chopping test
        // reads after felling one tree by hand.
        Assert.Equal((1, 6), (Trees, Get<ResourcesManager>("GameManager").derevo));
        Do("wait 4.1");
        Assert.True(lesnik.GetComponent<NavMeshAgent>().remainingDistance > 20);
        Do("wait 25");
        Assert.Equal((0, 9), (Trees, Get<ResourcesManager>("GameManager").derevo));
    }

    [Fact]
    public void TowerEnemyWalksToTheTowerAndGoesAtZeroHP()
    {
        LoadColony();
        var enemy = Get<EnemyScr>("Enemy");
        var tower = GameObject.Find("MainTower").transform.position;
        float before = Vector3.Distance(enemy.transform.position, tower);
        Do("wait 1");
        Assert.True(Vector3.Distance(enemy.transform.position, tower) < before - 3);
        // Destroy takes effect at the end of a frame, so a short wait is enough for Find to stop
        // seeing the enemy.
        enemy.CurrentHP = 0;
        Do("wait 0.1");
        Assert.Null(GameObject.Find("Enemy"));
    }

    [Fact]
    public void HotbarTakesItemsAndDropsThem()
    {
        LoadColony();
        var fields = Get<Fields>("GameManager");
        Assert.Contains("ItemName: Нож", Do("look Knife"));
        Assert.True(fields.UseButton.activeSelf);
        Do("look Krovat");
        Assert.False(fields.UseButton.activeSelf);
        Do("look Knife", "tap Fields.IdentityItem");
        // Slot 0 takes the knife: its children 1 and 3 turn on and its tag becomes Full, which
        // marks the slot as taken. Forcing slot 2 to Full below blocks the Lopata pick-up, and the
        // Null tag marks a slot as free again.
        var slot = fields.AllFields[0].transform;
        Assert.True(slot.GetChild(1).gameObject.activeSelf && slot.GetChild(3).gameObject.activeSelf);
        Assert.Equal("Full", slot.tag);
        Assert.Null(GameObject.Find("Knife"));
        Assert.Contains("ItemName: Фонарь", Do("look Flashlight", "tap Fields.IdentityItem"));
        Assert.True(fields.AllFields[1].transform.GetChild(0).gameObject.activeSelf);
        fields.AllFields[2].tag = "Full";
        Do("look Lopata", "tap Fields.IdentityItem");
        Assert.NotNull(GameObject.Find("Lopata"));
        fields.AllFields[2].tag = "Null";
        Assert.Equal((1, 0), (Get<FieldsManager>("GameManager").Field_1, Get<FieldsManager>("GameManager").Field_2));
        Do("look Tree");
        Assert.False(fields.UseButton.activeSelf);
        Assert.Equal("", fields.ItemName.text);

        Do("tap DropItems.DropItem");
        Assert.False(slot.GetChild(1).gameObject.activeSelf);
        Assert.Equal("Null", slot.tag);
        // The dropped knife is a new object, since Instantiate names each copy after the original
        // plus (Clone), and it appears at DropPoint's position.
        Assert.Equal(GameObject.Find("DropPoint").transform.position, GameObject.Find("Knife(Clone)").transform.position);

        Do("look Shkaf", "tap Fields.IdentityItem");
        Assert.False(GameObject.FindGameObjectWithTag("Player") != null || fields.Hotbar.activeSelf || fields.Joystick.activeSelf);
        Assert.True(fields.ExitButton.activeSelf && fields.ShkafCamers[0].activeSelf);
        Do("tap Fields.ExitShkaf");
        Assert.True(GameObject.FindGameObjectWithTag("Player") != null && fields.Hotbar.activeSelf && fields.Joystick.activeSelf);
        Assert.False(fields.ExitButton.activeSelf || fields.ShkafCamers[0].activeSelf);
    }

    [Fact]
    public void MoversClimbPushAndFollow()
    {
        LoadColony();
        var bullet = GameObject.Find("Bullet").transform;
        var ball = GameObject.Find("Ball").transform;
        var wolf = GameObject.Find("Wolf").transform;
        var player = GameObject.Find("Player").transform.position;
        float wolfBefore = Vector3.Distance(wolf.position, player);
        Vector3 bulletBefore = bullet.position, ballBefore = ball.position;
        Do("wait 1");
        // Precision 1 rounds both values to one decimal, so a rise of 4.96 passes and a rise of
        // 4.94 fails.
        Assert.Equal(5, bullet.position.y - bulletBefore.y, 1);
        Assert.Equal(6, ball.position.z - ballBefore.z, 1);
        Assert.True(Vector3.Distance(wolf.position, player) < wolfBefore - 2);
    }

    [Fact]
    public void BenchmarkSpawnsYellowLabels()
    {
        Host.Start();
        Do("load Benchmark");
        var labels = Engine.Live.Select(o => o.GetComponent<TextMeshPro>()).Where(t => t != null).ToList();
        Assert.Equal(12, labels.Count);
        Assert.All(labels, t => Assert.Equal(("@", 96f, 255, 255, 0, TextAlignmentOptions.Center), (t.text, t.fontSize, t.color.r, t.color.g, t.color.b, t.alignment)));

        // Reloading removes the TextMeshPro labels along with every other root object not kept by
        // DontDestroyOnLoad, so the 12 meshes counted below are all new.
        Engine.LoadScene("Benchmark");
        var benchmark = Get<Benchmark03>("Benchmark");
        // LoadScene runs only Awake, and Start waits for the next Step, so SpawnType set here is
        // already in place when Start runs, and that single Step yields the meshes.
        benchmark.SpawnType = 1;
        Engine.Step();
        var meshes = Engine.Live.Select(o => o.GetComponent<TextMesh>()).Where(t => t != null).ToList();
        Assert.Equal(12, meshes.Count);
        Assert.All(meshes, t => Assert.Equal(("@", 96, benchmark.TheFont, benchmark.TheFont.material), (t.text, t.fontSize, t.font, t.GetComponent<Renderer>().sharedMaterial)));
        Assert.All(meshes, t => Assert.Equal((255, 255, 0, TextAnchor.MiddleCenter), (t.color.r, t.color.g, t.color.b, t.anchor)));
    }
}
