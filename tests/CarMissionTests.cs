/*
 * Checks each car mission's scripts end to end without the editor. Most tests wire the public
 * fields as the editor would, run frames, and send the triggers, collisions or damage calls that
 * play would cause. They then assert on labels, panels, the money text and whether the game
 * manager completed or failed. Rewards differ per mission, so each money assertion shows which
 * script paid.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest {
    /// <summary>
    /// Two waypoints, numbered 1 and 2 and listed in that order, so WayPoints[0] is the one the car
    /// must pass first.
    /// </summary>
    static Calculate_Result Race(GameManager gm, Money_Manager mm) {
        Calculate_Result race = Add<Calculate_Result>();
        race.GM = gm;
        race.MM = mm;
        race.Money_Reward = 100;
        race.T_Timer = Label();
        race.WayPoints = new List<Transform>();
        for (int i = 1; i <= 2; i++) {
            Validate_Trigger point = Add<Validate_Trigger>("WayPoint" + i);
            point.My_Number = i;
            point.CR = race;
            race.WayPoints.Add(point.transform);
        }
        return race;
    }

    [Fact]
    public void PassingTheWaypointsInOrderCompletesWithTheReward() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Calculate_Result race = Race(gm, mm);
        Run(0.1f);
        GameObject first = race.WayPoints[0].gameObject, last = race.WayPoints[1].gameObject;
        Collider car = Hit("Car", "Car_Colliders");
        // Hitting the second waypoint first must be ignored, and so must a Player-tagged hit on
        // the first: Next_WayPoint stays 1 and the last waypoint stays on.
        last.SendMessage("OnTriggerEnter", car);
        first.SendMessage("OnTriggerEnter", Hit("Walker", "Player"));
        Assert.Equal(1, race.Next_WayPoint);
        Assert.True(last.activeSelf);
        // A Car_Colliders hit on the expected waypoint switches it off, and the last waypoint then
        // finishes the race.
        first.SendMessage("OnTriggerEnter", car);
        Assert.False(first.activeSelf);
        last.SendMessage("OnTriggerEnter", car);
        // By 1.1 s after the finish the timer label is off and the 100 reward shows. Completion
        // needs a further 1.1 s.
        Run(1.1f);
        Assert.False(race.T_Timer.gameObject.activeSelf);
        Assert.Equal("100", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void TheRaceTimerCountsDownToOneGameOver() {
        GameManager gm = Game();
        Calculate_Result race = Race(gm, Money());
        // A 0:02 limit. After half a second the label expects 00 : 01, and by 2.5 s the script has
        // disabled itself.
        race.Max_Minutes = 0;
        race.Max_Seconds = 2;
        Run(0.5f);
        Assert.Equal("Time Remaining [ 00 : 01 ]", race.T_Timer.text);
        Run(2);
        Assert.False(race.enabled);
        Run(1.1f);
        Assert.True(Failed(gm));
    }

    [Fact]
    public void TheLevelTimerCountsDownToOneGameOver() {
        GameManager gm = Game();
        Timer_Script timer = Add<Timer_Script>();
        timer.GM = gm;
        // A limit of 1:11. After the first 0.1 s frame the label expects 01 : 10, and 71 more
        // seconds take the countdown past zero.
        timer.Max_Minutes = 1;
        timer.Max_Seconds = 11;
        timer.T_Timer = Label();
        Run(0.1f);
        Assert.Equal("Time Remaining [ 01 : 10 ]", timer.T_Timer.text);
        Run(71);
        Assert.False(timer.enabled);
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class DestroyCarsTests : SceneTest {
    /// <summary>
    /// A car with 20 health, a bar that starts shown or hidden, flames that start off, an explosion
    /// sound and a Rigidbody.
    /// </summary>
    static Car_Health Car(bool barShown = true) {
        Car_Health car = Add<Car_Health>();
        car.Health = 20;
        car.Health_Bar = Bar(barShown);
        car.Explode = Obj("Flames", active: false);
        car.Explosion_Sound = car.gameObject.AddComponent<AudioSource>();
        car.gameObject.AddComponent<Rigidbody>();
        return car;
    }

    [Fact]
    public void DestroyingEveryCarCompletes() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Check_Car_Destruction count = Add<Check_Car_Destruction>();
        count.Cars_To_Destroy = 2;
        count.GM = gm;
        count.MM = mm;
        count.Money_Reward = 300;
        count.T_Cars_Destroy = Label();
        Car_Health first = Car(), second = Car();
        count.gameObject.AddComponent<Set_Cars_Params>().Cars = new List<GameObject> { first.gameObject, second.gameObject };
        Run(0.1f);
        Assert.Equal("Cars to destroy : 2", count.T_Cars_Destroy.text);

        // From 20 health, the first hit leaves the bar's x scale at 0.1. The second hit sets the
        // flames on and lowers the count from 2 to 1, and the sound follows within 0.9 s.
        first.Apply_Damage();
        Assert.Equal(0.1f, first.Health_Bar.localScale.x, 3);
        first.Apply_Damage();
        Assert.True(first.Explode.activeSelf);
        Assert.Equal("Cars to destroy : 1", count.T_Cars_Destroy.text);
        Run(0.9f);
        Assert.True(first.Explosion_Sound.isPlaying);
        // A further hit on a wrecked car must not count it again.
        first.Apply_Damage();
        Assert.Equal("Cars to destroy : 1", count.T_Cars_Destroy.text);

        second.Apply_Damage();
        second.Apply_Damage();
        Assert.Equal("Cars to destroy : 0", count.T_Cars_Destroy.text);
        // The 300 reward shows within 3.1 s of the last wreck, and completion follows 1.1 s later.
        Run(3.1f);
        Assert.Equal("300", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void HitsWhileTheBarIsHiddenDoNothing() {
        Car_Health car = Car(false);
        car.Apply_Damage();
        Assert.Equal(20, car.Health);
    }
}

public class CopCarTests : SceneTest {
    [Fact]
    public void BlastingEveryCopCarCompletes() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Cars_Count count = Add<Cars_Count>();
        count.GM = gm;
        count.MM = mm;
        count.Money_Reward = 200;
        count.T_Cars_Count = Label();
        // Two cop cars, each with its Rigidbody on a separate body object whose BoxCollider starts
        // disabled.
        count.Cop_Cars = new List<GameObject>();
        List<Cop_Car_Blast> blasts = new List<Cop_Car_Blast>();
        for (int i = 0; i < 2; i++) {
            Cop_Car_Blast blast = Add<Cop_Car_Blast>("Cop_Car");
            blast.gameObject.AddComponent<AudioSource>();
            blast.gameObject.AddComponent<MeshRenderer>();
            blast.RB = Obj("Body").AddComponent<Rigidbody>();
            blast.RB.gameObject.AddComponent<BoxCollider>().enabled = false;
            blast.CC = count;
            blast.Blast_Particles = Obj("Particles");
            blast.Explosion_Pos = Obj("Blast").transform;
            blast.Arrow = Obj("Arrow");
            count.Cop_Cars.Add(blast.gameObject);
            blasts.Add(blast);
        }
        Run(0.1f);
        Assert.Equal("Cop cars remaining : 2", count.T_Cars_Count.text);
        // After one frame each body is expected to be kinematic. Blasting turns that off.
        Assert.True(blasts[0].RB.isKinematic);

        blasts[0].Blast_Me();
        Assert.False(blasts[0].Arrow.activeSelf);
        Assert.False(blasts[0].GetComponent<MeshRenderer>().enabled);
        Assert.False(blasts[0].RB.isKinematic);
        Assert.Equal("Cop cars remaining : 1", count.T_Cars_Count.text);
        // About five seconds after the blast the Rigidbody has been destroyed, which makes it test
        // false.
        Run(5.1f);
        Assert.False(blasts[0].RB);

        blasts[1].Blast_Me();
        Assert.Equal("Cop cars remaining : 0", count.T_Cars_Count.text);
        // The last blast pays the 200 reward at once, and completion follows within 1.1 s.
        Assert.Equal("200", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }
}

public class ParkTests : SceneTest {
    [Fact]
    public void OnlyACarInTheZoneBrakesAndCompletes() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Decide_Car_Park decide = Add<Decide_Car_Park>();
        decide.GM = gm;
        decide.MM = mm;
        decide.Money_Reward = 50;
        decide.Car = Obj("Car");
        Rigidbody body = decide.Car.AddComponent<Rigidbody>();
        Break_Script brakes = decide.Car.AddComponent<Break_Script>();
        brakes.Default_Drag = 0.1f;
        brakes.Apply_Drag = 5;
        GameObject zone = Add<Detect_Car_Park>().gameObject;
        zone.GetComponent<Detect_Car_Park>().DCP = decide;
        Run(0.1f);

        // A Player-tagged collider neither sets Hit_1 nor brakes. Drag is still the Rigidbody's
        // default 0, not Default_Drag.
        zone.SendMessage("OnTriggerEnter", Hit("Walker", "Player"));
        Assert.False(decide.Hit_1);
        Assert.Equal(0, body.drag);
        Collider car = Hit("CarCollider", "Car_Colliders");
        // A Car_Colliders hit brakes with Apply_Drag 5 and pays 50 at once. Leaving the zone
        // clears Hit_1, and Release_Break restores Default_Drag 0.1.
        zone.SendMessage("OnTriggerEnter", car);
        Assert.Equal(5, body.drag);
        Assert.Equal("50", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
        zone.SendMessage("OnTriggerExit", car);
        Assert.False(decide.Hit_1);
        brakes.Release_Break();
        Assert.Equal(0.1f, body.drag);
    }
}

public class LimoTests : SceneTest {
    /// <summary>
    /// The player car stands playerDistance along x. The tests pass 30 for the safe case and 5 for
    /// the fatal one, against Safe_Distance 10.
    /// </summary>
    static Limo_Car_Health Limo(GameManager gm, Money_Manager mm, float playerDistance) {
        Limo_Car_Health limo = Add<Limo_Car_Health>();
        limo.gameObject.AddComponent<Rigidbody>();
        limo.gameObject.AddComponent<AudioSource>();
        limo.Health_Bar = Bar();
        limo.Explode = Obj("Flames");
        limo.GM = gm;
        limo.MM = mm;
        limo.Money_Reward = 400;
        limo.Safe_Time = 2;
        limo.Safe_Distance = 10;
        limo.T_Status = Label(false);
        limo.T_End = Label(false).gameObject;
        limo.Player_Car = Obj("PlayerCar").transform;
        limo.Player_Car.position = new Vector3(playerDistance, 0, 0);
        Run(0.1f);
        return limo;
    }

    static void Ram(Limo_Car_Health limo, string tag) {
        Collision hit = new Collision { gameObject = Obj("Rammer", tag), relativeVelocity = new Vector3(0, 0, 20) };
        limo.gameObject.SendMessage("OnCollisionEnter", hit);
    }

    [Fact]
    public void RammedToZeroTheLimoBurnsThenExplodesFarFromThePlayer() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Limo_Car_Health limo = Limo(gm, mm, 30);
        // A Player-tagged ram does nothing. The first Car-tagged ram halves the 100 health, so the
        // bar reads 0.5, and the second sets the flames on.
        Ram(limo, "Player");
        Assert.Equal(100, limo.Health);
        Ram(limo, "Car");
        Assert.Equal(50, limo.Health);
        Assert.Equal(0.5f, limo.Health_Bar.localScale.x, 3);
        Ram(limo, "Car");
        Assert.True(limo.Explode.activeSelf);
        // After 0.5 s the status counts down from Safe_Time 2 and shows 1. The sound plays by 2.1
        // s and the 400 reward shows by 3.7 s.
        Run(0.5f);
        Assert.True(limo.T_Status.gameObject.activeSelf);
        Assert.Equal("Maintain Safe distance in : 1", limo.T_Status.text);
        Run(1.6f);
        Assert.True(limo.audio.isPlaying);
        Run(1.6f);
        Assert.Equal("400", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void TooCloseToTheExplosionKillsThePlayer() {
        GameManager gm = Game();
        Limo_Car_Health limo = Limo(gm, Money(), 5);
        Ram(limo, "Car");
        Ram(limo, "Car");
        // With the player only 5 away, the end text shows by 2.7 s after the explosion, and the
        // game fails about a second later.
        Run(2.7f);
        Assert.True(limo.T_End.activeSelf);
        Assert.Equal("You killed by the explosion", limo.T_End.GetComponent<UnityEngine.UI.Text>().text);
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class RopeCarTests : SceneTest {
    static Car_Damage RopeCar(GameManager gm, Money_Manager mm) {
        Car_Damage car = Add<Car_Damage>();
        car.gameObject.AddComponent<Rigidbody>();
        car.gameObject.AddComponent<AudioSource>();
        car.gameObject.AddComponent<ConfigurableJoint>();
        car.Health_Bar = Bar();
        car.Explode = Obj("Flames");
        car.Force_Point = Obj("ForcePoint").transform;
        car.Time_Count = 3;
        car.T_Counter = Label();
        car.Damage_Rate = 50;
        car.GM = gm;
        car.MM = mm;
        car.Money_Reward = 600;
        return car;
    }

    [Fact]
    public void WhileAttachedTheCountdownFailsWithoutPay() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Car_Damage car = RopeCar(gm, mm);
        // At 1.5 s the label expects 1 left. By 2.2 s Time_Count has stopped changing, and the
        // game fails by 3.2 s with nothing paid.
        Run(1.5f);
        Assert.Equal("Time Remaining : 1", car.T_Counter.text);
        Run(0.7f);
        float left = car.Time_Count;
        Run(0.5f);
        Assert.Equal(left, car.Time_Count);
        Run(1);
        Assert.True(Failed(gm));
        Assert.Equal("0", mm.T_Player_Money.text);
    }

    [Fact]
    public void ABrokenRopeAndAWreckedCarSucceedWithTheReward() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Car_Damage car = RopeCar(gm, mm);
        Add<Detect_Rope_Break>().CD = car;
        Run(0.1f);
        // After the rope breaks, four seconds pass, beyond the 3-second count, without a failure.
        GameObject.FindObjectOfType<Detect_Rope_Break>().Rope_Break_Detected();
        Run(4);
        Assert.False(Failed(gm));

        // The wreck plays its sound within a second and removes the ConfigurableJoint, so
        // GetComponent returns null. The 600 reward shows 4.1 s after the wreck.
        car.Get_Damage();
        car.Apply_Damage();
        Assert.True(car.Explode.activeSelf);
        Run(1);
        Assert.True(car.audio.isPlaying);
        Assert.Null(car.GetComponent<ConfigurableJoint>());
        Run(3.1f);
        Assert.Equal("600", mm.T_Player_Money.text);
        Run(1.1f);
        Assert.True(Completed(gm));
    }
}

public class CopCarEscapeTests : SceneTest {
    /// <summary>
    /// Sets up the escape and has a Cop_Car collider touch Detect_Cop_Car_Touch after the first
    /// frame.
    /// </summary>
    static Final_Manager Escape(GameManager gm, Money_Manager mm) {
        Final_Manager final = Add<Final_Manager>();
        final.GM = gm;
        final.MM = mm;
        final.Money_Reward = 700;
        final.T_Status = Label();
        final.T_Count_Down = 3;
        final.Red_Area = Obj("RedArea");
        final.Objects_Enable = new List<GameObject> { Obj("CopCarDriven", active: false) };
        final.Objects_Disable = new List<GameObject> { Obj("CopCarParked") };
        Add<Detect_Cop_Car_Touch>().FM = final;
        Run(0.1f);
        GameObject.FindObjectOfType<Detect_Cop_Car_Touch>().gameObject.SendMessage("OnTriggerEnter", Hit("Cop_Car"));
        return final;
    }

    [Fact]
    public void SwappingIntoTheCopCarAndLeavingTheRedAreaPaysOnce() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Final_Manager final = Escape(gm, mm);
        // Swap_Car_Visual does nothing until isAllowed is set. After that it shows the red area,
        // switches the driven cop car on and switches the parked one off.
        Assert.False(final.Red_Area.activeSelf);
        final.Swap_Car_Visual();
        Assert.False(final.Red_Area.activeSelf);
        final.isAllowed = true;
        final.Swap_Car_Visual();
        Assert.True(final.Red_Area.activeSelf);
        Assert.True(final.Objects_Enable[0].activeSelf);
        Assert.False(final.Objects_Disable[0].activeSelf);
        // Counting down from T_Count_Down 3, the label expects 1 left after 1.5 s.
        Run(1.5f);
        Assert.Equal("Exit from Red Area before : 1", final.T_Status.text);

        Add<Area_Trigger>().FM = final;
        GameObject area = GameObject.FindObjectOfType<Area_Trigger>().gameObject;
        // Only a Car_Colliders exit pays the 700 and completes the level. A Player-tagged exit
        // pays nothing.
        area.SendMessage("OnTriggerExit", Hit("Walker", "Player"));
        Run(0.1f);
        Assert.Equal("0", mm.T_Player_Money.text);
        area.SendMessage("OnTriggerExit", Hit("CarCollider", "Car_Colliders"));
        Run(2);
        Assert.Equal("700", mm.T_Player_Money.text);
        Assert.True(Completed(gm));
    }

    [Fact]
    public void StayingInTheRedAreaEndsTheGame() {
        GameManager gm = Game();
        Money_Manager mm = Money();
        Final_Manager final = Escape(gm, mm);
        final.isAllowed = true;
        final.Swap_Car_Visual();
        // The game has not failed 2 s after the swap. An exit at 2.2 s comes too late: the game
        // fails and nothing is paid.
        Run(2);
        Assert.False(Failed(gm));
        Run(0.2f);
        Add<Area_Trigger>().FM = final;
        GameObject.FindObjectOfType<Area_Trigger>().gameObject.SendMessage("OnTriggerExit", Hit("CarCollider", "Car_Colliders"));
        Run(1.3f);
        Assert.True(Failed(gm));
        Assert.Equal("0", mm.T_Player_Money.text);
    }
}
