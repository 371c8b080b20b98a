/*
 * Exercises the strike-mission scripts as xUnit scene tests. Each test fills a component's public
 * fields with objects built by the SceneTest helpers, advances simulated time with Run and fires
 * trigger callbacks through SendMessage. It then asserts on UI text, object activity, physics
 * flags, the money label and the game manager's outcome. The Bomb, Tanks and Heli builders gather
 * shared setup and end with Run(0.1f), so the components have been updated once before a test
 * acts. Completion or failure is always checked only after a further Run(1.1f).
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CivilianTests : SceneTest {
    [Fact]
    public void TwoGunHitsKillACivilianAndTheTargetCompletes() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Civilians_Kill_Count count = Add<Civilians_Kill_Count>();
        count.Civilians_Text = Label();
        count.GM = gm;
        count.MM = mm;
        // With two civilians to kill, the label starts at "Civilians to Kill : 2" and the 80
        // reward is expected only once both are dead.
        count.Civilians_To_Kill = 2;
        count.Money_Reward = 80;
        List<Civilians_Health> civilians = new List<Civilians_Health>();
        for (int i = 0; i < 2; i++) {
            Civilians_Health civilian = Add<Civilians_Health>();
            civilian.Health_Bar = Bar();
            civilian.CKC_Mission_7 = count;
            civilians.Add(civilian);
        }
        // Advances time once so the count component has written its label before the first
        // assertion.
        Run(0.1f);
        Assert.Equal("Civilians to Kill : 2", count.Civilians_Text.text);
        civilians[0].Apply_Damage_By_Gun();
        // One gun hit halves the bar's x scale from a full 1 to 0.5, so two hits should empty it.
        Assert.Equal(0.5f, civilians[0].Health_Bar.localScale.x);
        civilians[0].Apply_Damage_By_Gun();
        // The third hit lands on an already emptied bar, and the count still drops by exactly one,
        // from 2 to 1, so the test expects a dead civilian to count only once.
        civilians[0].Apply_Damage_By_Gun();
        Assert.Equal("Civilians to Kill : 1", count.Civilians_Text.text);
        // The dead civilian stays active right after the hit and is expected to be switched off
        // within the next 0.2 seconds.
        Run(0.2f);
        Assert.False(civilians[0].gameObject.activeSelf);
        civilians[1].Apply_Damage_By_Gun();
        civilians[1].Apply_Damage_By_Gun();
        // Both targets are dead here, so the reward shows at once on the money label without
        // advancing time.
        Assert.Equal("80", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void ThePhysicsSettersMakeKinematicBodies() {
        // Each setter gets a different population-tagged object so that their timings can be told
        // apart.
        Collider walker = Hit("Walker", "population"), runner = Hit("Runner", "population");
        Add<Civilians_Physics_Set>().Civilians = new List<GameObject> { walker.gameObject };
        Add<Modify_Civilians_Physics>().Civilians = new List<GameObject> { runner.gameObject };
        // After 0.1 seconds the Modify_Civilians_Physics object already has a kinematic body,
        // while the Civilians_Physics_Set object still has none.
        Run(0.1f);
        Assert.True(runner.rigidbody.isKinematic);
        Assert.Null(walker.rigidbody);
        // A second 0.1 seconds gives Civilians_Physics_Set's object its body, which is kinematic,
        // ignores gravity and has its collider turned into a trigger.
        Run(0.1f);
        Assert.True(walker.rigidbody.isKinematic);
        Assert.False(walker.rigidbody.useGravity);
        Assert.True(walker.isTrigger);
    }
}

public class BombTests : SceneTest {
    /// <summary>
    /// Builds an armed bomb with a 3 second countdown and a 90 reward. It sends trigger entries
    /// from a population-tagged collider and then from the player, and finally moves the player
    /// playerDistance units along x, where the distance decides whether the blast reaches the
    /// player.
    /// </summary>
    static Trigger_Bomb Bomb(GameManager gm, Money_Manager mm, float playerDistance) {
        Trigger_Bomb bomb = Add<Trigger_Bomb>();
        bomb.gameObject.AddComponent<MeshRenderer>();
        bomb.gameObject.AddComponent<BoxCollider>();
        bomb.gameObject.AddComponent<AudioSource>();
        bomb.Bomb = Obj("Bomb");
        bomb.CountDownTime = 3;
        bomb.DC = Add<Detect_Civilian>();
        bomb.Player = Obj("Player", "Player").transform;
        bomb.U_Killed_Text = Label().gameObject;
        bomb.T_Msg = Label();
        bomb.GM = gm;
        bomb.Explosion_Particle = Obj("Explosion");
        bomb.MM = mm;
        bomb.Money_Reward = 90;
        // Runs the bomb's start-up before any trigger is sent. By the following test, the target's
        // renderer is then off and the Bomb object is active.
        Run(0.1f);
        bomb.gameObject.SendMessage("OnTriggerEnter", Hit("Walker", "population"));
        bomb.gameObject.SendMessage("OnTriggerEnter", bomb.Player.gameObject.AddComponent<BoxCollider>());
        // The player is placed after the trigger entries, so only its position when the bomb goes
        // off matters.
        bomb.Player.position = new Vector3(playerDistance, 0, 0);
        return bomb;
    }

    [Fact]
    public void FarAwayTheBombKillsTheCiviliansInTheZone() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Trigger_Bomb bomb = Bomb(gm, mm, 20);
        Assert.True(bomb.Bomb.activeSelf);
        Assert.False(bomb.GetComponent<MeshRenderer>().enabled);
        // The civilian stays inside the detection zone. The passer-by enters and leaves again, so
        // only the civilian should be caught by the blast.
        Collider civilian = Hit("Civilian", "population"), passerBy = Hit("PasserBy", "population");
        bomb.DC.gameObject.SendMessage("OnTriggerEnter", civilian);
        bomb.DC.gameObject.SendMessage("OnTriggerEnter", passerBy);
        bomb.DC.gameObject.SendMessage("OnTriggerExit", passerBy);
        // After 1.5 more seconds of the 3 second countdown, the label reads "Time Remaining : 1".
        Run(1.5f);
        Assert.Equal("Time Remaining : 1", bomb.T_Msg.text);
        // Another 0.7 seconds reaches the detonation. The civilian still in the zone is disabled,
        // the passer-by survives and the 90 reward is paid.
        Run(0.7f);
        Assert.False(civilian.gameObject.activeSelf);
        Assert.True(passerBy.gameObject.activeSelf);
        Assert.Equal("90", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void WithNoCivilianInTheZoneTheTargetComesBack() {
        Trigger_Bomb bomb = Bomb(Game(), Money(), 20);
        // With the detection zone left empty, the same 2.2 seconds end in a retry message. The
        // target's renderer and collider come back on and the Bomb object is hidden again.
        Run(2.2f);
        Assert.Equal("No Civilian Killed. Try Again..", bomb.T_Msg.text);
        Assert.True(bomb.GetComponent<MeshRenderer>().enabled);
        Assert.True(bomb.GetComponent<BoxCollider>().enabled);
        Assert.False(bomb.Bomb.activeSelf);
    }

    [Fact]
    public void TooCloseToTheBombEndsTheGame() {
        GameManager gm = Game();
        // At 2 units away the player is caught by the blast, unlike at 20.
        Trigger_Bomb bomb = Bomb(gm, Money(), 2);
        Run(2.2f);
        Assert.True(bomb.U_Killed_Text.activeSelf);
        Assert.Equal("U was close to bomb", bomb.U_Killed_Text.GetComponent<UnityEngine.UI.Text>().text);
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class TankTests : SceneTest {
    /// <summary>
    /// Builds a Tank_Destroy_Count with two tanks, each with a Rigidbody, explosion particles and a
    /// Tank_Bomb_Trigger pointing back at the count. It uses a 3 second escape countdown, a safe
    /// distance of 10 and a 120 reward, with the player placed playerDistance units along x.
    /// </summary>
    static Tank_Destroy_Count Tanks(GameManager gm, Money_Manager mm, float playerDistance) {
        Tank_Destroy_Count count = Add<Tank_Destroy_Count>();
        count.gameObject.AddComponent<AudioSource>();
        count.Tanks = new List<GameObject>();
        count.Text_Tanks_To_Destroy = Label();
        count.Count_Down_Time = 3;
        count.GM = gm;
        count.Character = Obj("Player", "Player").transform;
        count.Character.position = new Vector3(playerDistance, 0, 0);
        count.Safe_Distance = 10;
        count.Text_U_Killed = Obj("Killed", active: false);
        count.MM = mm;
        count.Money_Reward = 120;
        for (int i = 0; i < 2; i++) {
            Tank_Explosion tank = Add<Tank_Explosion>("Tank");
            tank.gameObject.AddComponent<Rigidbody>();
            tank.Explosion_Particles = Obj("Explosion", active: false);
            tank.Explosion_Position = tank.transform;
            Tank_Bomb_Trigger trigger = tank.gameObject.AddComponent<Tank_Bomb_Trigger>();
            trigger.TDC = count;
            trigger.Bomb = Obj("Bomb");
            trigger.Green_Box = Obj("GreenBox");
            trigger.Arrow = Obj("Arrow");
            count.Tanks.Add(tank.gameObject);
        }
        // One update lets the tanks start kinematic and their trigger bombs start hidden, as the
        // first test asserts.
        Run(0.1f);
        return count;
    }

    [Fact]
    public void MarkingEveryTankStartsTheEscapeAndAwayIsSafe() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Tank_Destroy_Count count = Tanks(gm, mm, 30);
        Collider player = count.Character.gameObject.AddComponent<BoxCollider>();
        Tank_Bomb_Trigger first = count.Tanks[0].GetComponent<Tank_Bomb_Trigger>();
        Assert.False(first.Bomb.activeSelf);
        Assert.True(count.Tanks[0].GetComponent<Rigidbody>().isKinematic);
        // The player touching the first tank shows its bomb, hides its arrow and lowers the
        // remaining count from 2 to 1. The countdown stays off until every tank is marked.
        first.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(first.Bomb.activeSelf);
        Assert.False(first.Arrow.activeSelf);
        Assert.Equal("Tanks to destroy : 1", count.Text_Tanks_To_Destroy.text);
        Assert.False(count.Start_Count_Down);
        // Marking the second and last tank through the same trigger starts the escape countdown.
        count.Tanks[1].SendMessage("OnTriggerEnter", player);
        Assert.True(count.Start_Count_Down);
        // After 1.5 seconds, 3 seconds of countdown show "Time To Escape : 1"; 0.7 more seconds
        // bring the explosion, which makes the tanks non-kinematic.
        Run(1.5f);
        Assert.Equal("Time To Escape : 1", count.Text_Tanks_To_Destroy.text);
        Run(0.7f);
        Assert.True(count.Tanks[1].GetComponent<Tank_Explosion>().Explosion_Particles.activeSelf);
        Assert.False(count.Tanks[1].GetComponent<Rigidbody>().isKinematic);
        // The reward arrives 1.6 seconds after the blast. That makes 3.8 seconds from the end of
        // the countdown's start, the same span the kill test runs.
        Run(1.6f);
        Assert.Equal("120", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void WithinSafeDistanceOfATankTheBlastKills() {
        GameManager gm = Game();
        Tank_Destroy_Count count = Tanks(gm, Money(), 5);
        // Calling One_Tank_Marked twice stands in for both trigger entries and starts the
        // countdown directly.
        count.One_Tank_Marked();
        count.One_Tank_Marked();
        // With the player at 5 units, inside the safe distance of 10, the explosion shows the kill
        // text instead of paying the reward.
        Run(3.8f);
        Assert.True(count.Text_U_Killed.activeSelf);
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class HelicopterTests : SceneTest {
    /// <summary>
    /// Builds a helicopter moving at speed 10 with intact and wrecked models, a blast effect, a 250
    /// reward and an end label made with Label(false).
    /// </summary>
    static Heli_Movement Heli(GameManager gm, Money_Manager mm) {
        Heli_Movement heli = Add<Heli_Movement>();
        heli.gameObject.AddComponent<Rigidbody>();
        heli.gameObject.AddComponent<BoxCollider>();
        heli.gameObject.AddComponent<AudioSource>();
        heli.Speed = 10;
        heli.Helicopter_Original = Obj("Original");
        heli.Helicopter_Wrecked = Obj("Wrecked");
        heli.T_End_Text = Label(false);
        heli.GM = gm;
        heli.Blast_Particles = Obj("Blast");
        heli.MM = mm;
        heli.Money_Reward = 250;
        Run(0.1f);
        return heli;
    }

    [Fact]
    public void TheHelicopterFliesClimbsAndTheBombWrecksIt() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Heli_Movement heli = Heli(gm, mm);
        // After 0.1 plus 0.9 seconds at speed 10, the helicopter sits at z = 10, so it has flown
        // straight along z from the origin.
        Run(0.9f);
        Assert.Equal(new Vector3(0, 0, 10), heli.transform.position);
        heli.gameObject.SendMessage("OnTriggerEnter", Hit("CheckPoint"));
        // After the checkpoint, one second raises y to 3 while z stays at 10, so the test expects
        // climbing in place instead of forward flight.
        Run(1);
        Assert.Equal(3, heli.transform.position.y, 3);
        Assert.Equal(10, heli.transform.position.z, 3);
        // A bomb hit swaps to the wrecked model and hands the body to physics, with a
        // non-kinematic rigidbody and a solid collider. The reward follows about 3 seconds later.
        heli.gameObject.SendMessage("OnTriggerEnter", Hit("Bomb"));
        Assert.True(heli.Helicopter_Wrecked.activeSelf);
        Assert.False(heli.Helicopter_Original.activeSelf);
        Assert.False(heli.rigidbody.isKinematic);
        Assert.False(heli.GetComponent<BoxCollider>().isTrigger);
        Run(3.1f);
        Assert.Equal("250", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void ThePlayerOrTheBombColliderFailTheMission() {
        GameManager gm = Game();
        Heli_Movement heli = Heli(gm, Money());
        // Contact with an object named Player shows the end label with the helicopter-kill
        // message.
        heli.gameObject.SendMessage("OnTriggerEnter", Hit("Player"));
        Assert.True(heli.T_End_Text.gameObject.activeSelf);
        Assert.Equal("U killed by helicopter", heli.T_End_Text.text);
        // A later Bomb_Collider contact overwrites the message, so the label keeps the last cause.
        // Either cause leads to failure.
        heli.gameObject.SendMessage("OnTriggerEnter", Hit("Bomb_Collider"));
        Assert.Equal("U did not plant the bomb before helicopter landing", heli.T_End_Text.text);
        Run(1.1f);
        Assert.True(Failed(gm));
    }

    [Fact]
    public void TheBombShowsAtItsPlaceAndTheCrowdEndsTheGame() {
        GameManager gm = Game();
        Detect_Bomb_Placement place = Add<Detect_Bomb_Placement>();
        place.Bomb = Obj("Bomb");
        Add<Detect_Helicopter_Enter>().GM = gm;
        Run(0.1f);
        Assert.False(place.Bomb.activeSelf);
        // The player entering the placement zone reveals the bomb and switches the zone object
        // off, so it cannot fire again.
        place.gameObject.SendMessage("OnTriggerEnter", Hit("Player", "Player"));
        Assert.True(place.Bomb.activeSelf);
        Assert.False(place.gameObject.activeSelf);

        GameObject landing = GameObject.FindObjectOfType<Detect_Helicopter_Enter>().gameObject;
        // A Player-tagged entry into the landing zone is expected not to fail the mission, even
        // after 1.1 seconds.
        landing.SendMessage("OnTriggerEnter", Hit("Player", "Player"));
        Run(1.1f);
        Assert.False(Failed(gm));
        // A population-tagged entry into the same zone fails the mission.
        landing.SendMessage("OnTriggerEnter", Hit("Walker", "population"));
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class ApacheTests : SceneTest {
    [Fact]
    public void FiveHitsExplodeTheApacheAndItsBladesSpin() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Apache_Health apache = Add<Apache_Health>();
        apache.transform.position = new Vector3(1, 20, 3);
        apache.Particle_Explosion = Obj("Explosion");
        apache.Particle_Explosion.AddComponent<Rigidbody>();
        apache.Particle_Explosion.AddComponent<AudioSource>();
        apache.T_Apache_Health = Label();
        apache.GM = gm;
        apache.MM = mm;
        apache.Money_Reward = 150;
        Apache_Blade_Rotate blades = Add<Apache_Blade_Rotate>();
        blades.speed = 90;
        Run(0.1f);
        // At 90 degrees per second, 0.1 seconds turns the blades to 9 degrees around y.
        Assert.Equal(9, blades.transform.localEulerAngles.y, 3);
        Assert.Equal("Apache Health : 100", apache.T_Apache_Health.text);
        Assert.False(apache.Particle_Explosion.activeSelf);
        // Four hits take health from 100 to 20, so the test expects 20 per hit, with the Apache
        // still active.
        for (int i = 0; i < 4; i++) {
            apache.Get_Damage();
        }
        Assert.Equal("Apache Health : 20", apache.T_Apache_Health.text);
        Assert.True(apache.gameObject.activeSelf);
        // The fifth hit reaches 0. It disables the Apache and places the explosion at the Apache's
        // position (1, 20, 3) with its sound playing.
        apache.Get_Damage();
        Assert.False(apache.gameObject.activeSelf);
        Assert.True(apache.Particle_Explosion.activeSelf);
        Assert.Equal(apache.transform.position, apache.Particle_Explosion.transform.position);
        Assert.True(apache.Particle_Explosion.audio.isPlaying);
        Run(1.1f);
        Assert.Equal("150", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }
}
