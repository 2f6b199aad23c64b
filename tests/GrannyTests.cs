/*
 * Drives the Granny enemy through the shared host: each test starts a level, moves Granny or the
 * player, and advances simulated time with waits or single engine steps. Each test then checks her
 * navigation agent, her patrol and chase components, the events manager and the log. Kills come
 * from the Killed helper, which looks at Granny and waits past the kill sequence. Invisibility,
 * the wardrobe and the poison dart are each tested as ways to stop her killing or moving.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GrannyTests : GameTest
{
    /// <summary>
    /// Looked up on each access rather than cached, so every read finds whatever object currently
    /// has that name.
    /// </summary>
    static GameObject Granny => GameObject.Find("Granny");
    static EventsManager Events => Get<EventsManager>("EventsManager");

    /// <summary>The player walks up to Granny and waits out the kill.</summary>
    static void Killed() => Do("look Granny", "wait 4.1");

    [Fact]
    public void EachKillStartsASlowerDayUntilGameOver()
    {
        StartLevel();
        var agent = Granny.GetComponent<NavMeshAgent>();
        // Day 1 at difficulty 0 starts with joystick speed 0.4 and Granny's agent speed 3.
        Assert.Equal(("Day_1", 0.4f, 3f), (Events.DayImg.sprite.name, Manager.SpeedJoystick, agent.speed));
        Killed();
        Assert.Equal("Day_2", Events.DayImg.sprite.name);
        Assert.True(Events.DayImg.gameObject.activeSelf);
        Assert.All(Manager.Controls, c => Assert.False(c.activeSelf));
        // One kill lowers both speeds: the joystick from 0.4 to 0.39 and Granny from 3 to 2.8,
        // compared to three decimal places.
        Assert.Equal(0.39f, Manager.SpeedJoystick, 3);
        Assert.Equal(2.8f, agent.speed, 3);
        // The first kill shows no ad and the second does; after four kills exactly two have been
        // shown, so not every kill shows one.
        Assert.DoesNotContain("Appodeal: ad 128 shown", Engine.Log);
        Killed();
        Assert.Equal("Day_3", Events.DayImg.sprite.name);
        Assert.Contains("Appodeal: ad 128 shown", Engine.Log);
        Killed();
        // After three kills time still runs; the fourth stops it and shows the death screen.
        Assert.Equal(1, Time.timeScale);
        Killed();
        Assert.Equal(("Day_5", 4), (Events.DayImg.sprite.name, Events.kills));
        Assert.Equal(2, Engine.Log.Count(l => l == "Appodeal: ad 128 shown"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Events.Deads.activeSelf);
        // Reset passes through the loading scene and is back in the level with time restored after
        // one second.
        Do("tap EventsManager.ForReset");
        Assert.Equal("LoadLevel", Engine.Scene);
        Do("wait 1");
        Assert.Equal(("Level", 1f), (Engine.Scene, Time.timeScale));

        // At difficulty 1, one kill leaves the joystick at 0.35 and Granny at 2.5, and the third
        // kill already ends the game.
        StartLevel("1");
        Killed();
        Assert.Equal(0.35f, Manager.SpeedJoystick, 3);
        Assert.Equal(2.5f, Granny.GetComponent<NavMeshAgent>().speed, 3);
        Killed();
        Assert.Equal(1, Time.timeScale);
        Killed();
        Assert.Equal(0, Time.timeScale);
        Assert.True(Events.Deads.activeSelf);
        Do("tap EventsManager.ForMenu");
        Assert.Equal(("Menu", 1f), (Engine.Scene, Time.timeScale));
    }

    [Fact]
    public void InvisibilityKeepsThePlayerAliveForTenSeconds()
    {
        // Plash is set to 1, and the tap spends it to 0.
        PlayerPrefs.SetInt("Plash", 1);
        StartLevel();
        Do("tap EventsManager.OnInvisible");
        Assert.Equal(0, Get<PowerManager>("PowerManager").InvisibleCount);
        Assert.True(Events.InvisOn && Events.InvParticle.activeSelf);
        Assert.False(Events.InvButton.interactable);
        // At 9.5 seconds beside Granny there is still no kill; by 10.1 invisibility is over and
        // the button works again.
        Do("look Granny", "wait 9.5");
        Assert.Equal(0, Events.kills);
        Do("wait 0.6");
        Assert.False(Events.InvisOn || Events.InvParticle.activeSelf);
        Assert.True(Events.InvButton.interactable);
        // Once invisibility ends the usual 4.1-second kill follows, and a tap with no uses left
        // does not turn it on.
        Do("wait 4.1");
        Assert.Equal(1, Events.kills);
        Do("tap EventsManager.OnInvisible");
        Assert.False(Events.InvisOn);
    }

    [Fact]
    public void PatrolRunsBetweenPointsAndOpensDoors()
    {
        StartLevel();
        var ai = Granny.GetComponent<GrannyAI>();
        var anim = Granny.GetComponent<Animator>();
        // Steps until Granny has a path, then until she arrives, each capped at 3000 steps so a
        // stuck agent fails the assertion instead of looping forever.
        for (int i = 0; i < 3000 && ai.Agent.remainingDistance == 0; i++) Engine.Step();
        for (int i = 0; i < 3000 && ai.Agent.remainingDistance > 0; i++) Engine.Step();
        // Arrival must be within 0.01 of one of her patrol points.
        Assert.Contains(ai.Points, p => Vector3.Distance(p.position, Granny.transform.position) < 0.01f);
        Do("wait 0.1");
        Assert.Equal("idle", anim.Triggers.Last());
        // Trigger count at the idle, so the later check looks only at triggers set after it.
        int idle = anim.Triggers.Count;

        // While she idles, she walks the way from point 0 to point 1, where a door stands
        var doors = Engine.Live.Where(o => o.name == "Door").Select(o => o.GetComponent<Animator>()).ToArray();
        Granny.transform.position = ai.Points[0].position;
        ai.Agent.SetDestination(ai.Points[1].position);
        Do("wait 1.5");
        // At least one door on the route has its Block flag set during the walk.
        Assert.Contains(doors, d => d.GetBool("Block"));
        Do("wait 2.5");
        Assert.Contains("run", anim.Triggers.Skip(idle));
    }

    [Fact]
    public void ChaseEndsWhenThePlayerLeavesAndKillBringsANewPlayer()
    {
        StartLevel();
        var ai = Granny.GetComponent<GrannyAI>();
        var toPlayer = Granny.GetComponent<GrannyToPlayer>();
        // Placed 5 units from the player, Granny needs one engine step for the chase component to
        // take over from the patrol.
        Granny.transform.position = Manager.Player.transform.position + new Vector3(0, 0, 5);
        Engine.Step();
        Assert.True(toPlayer.enabled && !ai.enabled);
        // Looking away at Kaseta ends the chase and logs the lost-player line.
        Do("look Kaseta");
        Assert.True(ai.enabled && !toPlayer.enabled);
        Assert.Contains("Игрок потерян", Engine.Log);

        var old = Manager.Player;
        // A knife in hand lets the test check that a kill unparents the carried item.
        Take("Knife");
        var knife = Manager.itemObj;
        Do("look Granny", "wait 0.1");
        Assert.True(toPlayer.DeadDisplay.activeSelf);
        Assert.Null(knife.transform.parent);
        // After the kill Granny is back near GrannyPoint and the old player object is destroyed
        // (Unity's == reports it as null). A new player stands at PlayerPoint.
        Do("wait 4");
        Assert.False(toPlayer.DeadDisplay.activeSelf);
        Assert.True(Vector3.Distance(toPlayer.GrannyPoint.transform.position, Granny.transform.position) < 0.5f);
        Assert.True(old == null);
        Assert.Equal(toPlayer.PlayerPoint.transform.position, Manager.Player.transform.position);
        Assert.Equal(1, Events.kills);
        // The new player must still be wired in: the wardrobe hides it, and a taken item is
        // parented to the main camera.
        UseOn("Shkaf");
        Do("wait 6", "tap GetItem.ShkafOut");
        Assert.True(Manager.Player.activeSelf);
        Take("Screwdriver");
        Assert.Same(Camera.main.transform, Manager.itemObj.transform.parent);
    }

    [Fact]
    public void GrannyLosesThePlayerHiddenInTheWardrobe()
    {
        StartLevel();
        var ai = Granny.GetComponent<GrannyAI>();
        var toPlayer = Granny.GetComponent<GrannyToPlayer>();
        // The player faces the wardrobe before Granny is placed 5 units away, so the Use tap comes
        // while she is already chasing.
        Do("look Shkaf");
        Granny.transform.position = Manager.Player.transform.position - new Vector3(0, 0, 5);
        Do("wait 0.1");
        Assert.True(toPlayer.enabled);
        Do("tap GetItem.Use", "wait 1");
        // Hiding within a second hands control back to the patrol without a kill.
        Assert.True(ai.enabled && !toPlayer.enabled);
        Assert.Equal(0, Events.kills);
    }

    [Fact]
    public void PoisonDartStopsGrannyForTenSeconds()
    {
        // Craft leaves the DeadDart clone; moved onto Granny, it hits within a tenth of a second
        // and is destroyed.
        Craft("Dart", "Green flask", "Blue flask");
        var scr = Granny.GetComponent<GrannyScrManager>();
        var dart = GameObject.Find("DeadDart(Clone)");
        dart.transform.position = Granny.transform.position;
        Assert.Contains("INFO: Granny under the influence of poison", Do("wait 0.1"));
        Assert.True(dart == null);
        // Poison turns off the agent and both AI components, and all three are back on ten seconds
        // later.
        Assert.False(scr.Agent.enabled || scr.AI.enabled || scr.AIPlayer.enabled);
        Do("wait 10");
        Assert.True(scr.Agent.enabled && scr.AI.enabled && scr.AIPlayer.enabled);
    }
}
