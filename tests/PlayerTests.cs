/*
 * Covers the player's weapons, the player object, enemy soldiers and footstep sounds. The gun and
 * aim tests store Weapon_Type in PlayerPrefs before adding components, because the saved type
 * picks the active gun and the crosshair and zoom used when aiming. The player and soldier tests
 * send trigger and ApplyDamage messages as physics or weapons would, then step frames to see the
 * delayed effects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WeaponTests : SceneTest {
    /// <summary>
    /// Saves the weapon type first, then wires the camera, both crosshairs and the zoom button.
    /// </summary>
    static Aim_Control Aim(int weaponType) {
        PlayerPrefs.SetInt("Weapon_Type", weaponType);
        Aim_Control aim = Add<Aim_Control>();
        aim.Weapon_Camera = Add<Camera>();
        aim.Sniper_CrossHair = Obj("Sniper");
        aim.Normal_CrossHair = Obj("Normal");
        aim.Increase_Zoom = Obj("Zoom");
        return aim;
    }

    [Fact]
    public void OnlyTheSavedGunIsActive() {
        // Weapon_Type is a zero-based index, so type 1 shows only Guns[1].
        PlayerPrefs.SetInt("Weapon_Type", 1);
        Gun_Manager guns = Add<Gun_Manager>();
        guns.Guns = new List<GameObject> { Obj("Pistol"), Obj("Rifle"), Obj("Sniper") };
        Run(0.1f);
        Assert.False(guns.Guns[0].activeSelf);
        Assert.True(guns.Guns[1].activeSelf);
        Assert.False(guns.Guns[2].activeSelf);
    }

    [Fact]
    public void MissionAIGivesTheGunAndAimingTogglesTheCrosshair() {
        Aim_Control aim = Aim(0);
        MissionAI mission = Add<MissionAI>();
        mission.AC = aim;
        mission.PWController = Add<TPSA_WeaponController>();
        for (int i = 0; i < 5; i++) {
            mission.PWController.Weapons.Add(Obj("Weapon" + i));
        }
        // CurrentWeapon starts at 4 so the change can be seen. After one frame MissionAI has set
        // Has_Gun but left the weapon at 4. By 0.4 s it has switched to weapon 0, shown it and
        // hidden weapon 4.
        mission.PWController.CurrentWeapon = 4;
        Run(0.1f);
        Assert.True(aim.Has_Gun);
        Assert.Equal(4, mission.PWController.CurrentWeapon);
        Run(0.3f);
        Assert.Equal(0, mission.PWController.CurrentWeapon);
        Assert.True(mission.PWController.Weapons[0].activeSelf);
        Assert.False(mission.PWController.Weapons[4].activeSelf);

        // With a normal gun, aiming shows the normal crosshair and narrows the field of view from
        // 60 to 50. Aiming again hides it and restores 60.
        Assert.False(aim.Normal_CrossHair.activeSelf);
        aim.Swap_Aiming();
        Assert.True(aim.Normal_CrossHair.activeSelf);
        Assert.False(aim.Sniper_CrossHair.activeSelf);
        Assert.Equal(50, aim.Weapon_Camera.fieldOfView);
        aim.Swap_Aiming();
        Assert.False(aim.Normal_CrossHair.activeSelf);
        Assert.Equal(60, aim.Weapon_Camera.fieldOfView);
    }

    [Fact]
    public void TheSniperAimsWithItsCrosshairAndZoom() {
        Aim_Control aim = Aim(2);
        // Has_Gun is set directly because no MissionAI hands out the gun in this test.
        aim.Has_Gun = true;
        Run(0.1f);
        // The sniper (type 2) aims at 40 with its own crosshair and zoom button. Swap_Sniper_Zoom
        // toggles between 40 and 25, and leaving aim hides both and restores 60.
        aim.Swap_Aiming();
        Assert.True(aim.Sniper_CrossHair.activeSelf);
        Assert.True(aim.Increase_Zoom.activeSelf);
        Assert.False(aim.Normal_CrossHair.activeSelf);
        Assert.Equal(40, aim.Weapon_Camera.fieldOfView);
        aim.Swap_Sniper_Zoom();
        Assert.Equal(25, aim.Weapon_Camera.fieldOfView);
        aim.Swap_Sniper_Zoom();
        Assert.Equal(40, aim.Weapon_Camera.fieldOfView);
        aim.Swap_Aiming();
        Assert.False(aim.Sniper_CrossHair.activeSelf);
        Assert.False(aim.Increase_Zoom.activeSelf);
        Assert.Equal(60, aim.Weapon_Camera.fieldOfView);
    }

    [Fact]
    public void AimingWithoutAGunDoesNothing() {
        // Has_Gun stays false without MissionAI, so Swap_Aiming changes nothing.
        Aim_Control aim = Aim(0);
        Run(0.1f);
        aim.Swap_Aiming();
        Assert.False(aim.Normal_CrossHair.activeSelf);
        Assert.Equal(60, aim.Weapon_Camera.fieldOfView);
    }
}

public class PlayerTests : SceneTest {
    /// <summary>
    /// Builds a Player-tagged object with TPSA_PlayerController and PlayerLogic and runs one frame,
    /// after which the switch panel is hidden.
    /// </summary>
    static PlayerLogic Player() {
        GameObject player = Obj("Player", "Player");
        player.AddComponent<TPSA_PlayerController>();
        PlayerLogic logic = player.AddComponent<PlayerLogic>();
        logic.panelSwitch = Obj("Switch");
        logic.panelBlood = Obj("Blood", active: false);
        Run(0.1f);
        return logic;
    }

    [Fact]
    public void ACarShowsTheSwitchPanelOnlyWithinRange() {
        PlayerLogic player = Player();
        Assert.False(player.panelSwitch.activeSelf);
        // The car enters carToUse at once, but the switch panel follows the distance frame by
        // frame. It shows at 2 units and hides at 4, so the range limit lies between them.
        Collider car = Hit("Taxi", "Car");
        car.transform.position = new Vector3(2, 0, 0);
        player.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.Same(car.gameObject, PlayerLogic.carToUse);
        Run(0.1f);
        Assert.True(player.panelSwitch.activeSelf);
        car.transform.position = new Vector3(4, 0, 0);
        Run(0.1f);
        Assert.False(player.panelSwitch.activeSelf);
    }

    [Fact]
    public void OnlyCarsOrTheSpecialCarCount() {
        PlayerLogic player = Player();
        // A collider tagged population is ignored, while an untagged object named SpecialCar is
        // accepted.
        player.gameObject.SendMessage("OnTriggerEnter", Hit("Truck", "population"));
        Run(0.1f);
        Assert.Null(PlayerLogic.carToUse);
        Assert.False(player.panelSwitch.activeSelf);
        Collider special = Hit("SpecialCar");
        player.gameObject.SendMessage("OnTriggerEnter", special);
        Assert.Same(special.gameObject, PlayerLogic.carToUse);
    }

    [Fact]
    public void DamageFlashesBloodAndEndsTheGameAtZero() {
        GameManager gm = Game();
        PlayerLogic player = Player();
        // 40 damage takes Health from 100 to 60 and flashes the blood panel for less than 0.3 s.
        player.gameObject.SendMessage("ApplyDamage", 40f);
        Assert.Equal(60, player.GetComponent<TPSA_PlayerController>().Health);
        Assert.True(player.panelBlood.activeSelf);
        Run(0.3f);
        Assert.False(player.panelBlood.activeSelf);
        Run(1.1f);
        Assert.False(Failed(gm));
        // Another 60 brings Health to zero. The game over panel then follows through GameManager's
        // delay.
        player.gameObject.SendMessage("ApplyDamage", 60f);
        Run(1.1f);
        Assert.True(Failed(gm));
    }
}

public class SoldierTests : SceneTest {
    /// <summary>
    /// Gives the soldier the Animation and GunShoot components it drives.
    /// </summary>
    static SoldierAI Soldier() {
        SoldierAI soldier = Add<SoldierAI>();
        soldier.gameObject.AddComponent<Animation>();
        soldier.gunShoot = soldier.gameObject.AddComponent<GunShoot>();
        return soldier;
    }

    [Fact]
    public void InRangeTheSoldierTurnsAndShootsThePlayer() {
        Game();
        GameObject player = Obj("Player", "Player");
        player.AddComponent<TPSA_PlayerController>();
        PlayerLogic logic = player.AddComponent<PlayerLogic>();
        logic.panelSwitch = Obj("Switch");
        logic.panelBlood = Obj("Blood");
        // With the player 5 units along +x, the soldier at the origin turns to yaw 90, fires and
        // animates, and the player's health drops within a second.
        player.transform.position = new Vector3(5, 0, 0);
        SoldierAI soldier = Soldier();
        Run(0.1f);
        Assert.True(soldier.gunShoot.doFire);
        Assert.Equal(90, soldier.transform.eulerAngles.y, 1);
        Assert.True(soldier.animation.isPlaying);
        Run(1);
        TPSA_PlayerController controller = player.GetComponent<TPSA_PlayerController>();
        Assert.True(controller.Health < 100);

        // At 50 units the soldier stops firing and the player's health stays put.
        player.transform.position = new Vector3(50, 0, 0);
        Run(0.1f);
        Assert.False(soldier.gunShoot.doFire);
        float health = controller.Health;
        Run(1);
        Assert.Equal(health, controller.Health);
    }

    [Fact]
    public void TheSoldierFallsAtOneHealthOrLess() {
        SoldierAI soldier = Soldier();
        Run(0.1f);
        // Starting from 100, 98 damage leaves 2 and the soldier standing. One more leaves 1, which
        // already counts as falling: a Rigidbody is added and the animation is set to play once.
        soldier.gameObject.SendMessage("ApplyDamage", 98f);
        Assert.Null(soldier.GetComponent<Rigidbody>());
        soldier.gameObject.SendMessage("ApplyDamage", 1f);
        Assert.Equal(1, soldier.health);
        Assert.NotNull(soldier.GetComponent<Rigidbody>());
        Assert.Equal(WrapMode.Once, soldier.animation.wrapMode);
        Run(0.5f);
        // Unity's bool conversion of an object is false once it is destroyed. The soldier still
        // exists at 0.5 s and is gone by about 1.1 s.
        Assert.True(soldier);
        Run(0.6f);
        Assert.False(soldier);
    }
}

public class FootstepTests : SceneTest {
    [Fact]
    public void PicksAClipOfTheSurfaceOrNone() {
        TPSA_AI_Sounds sounds = Add<TPSA_AI_Sounds>();
        AudioClip[] concrete = { new AudioClip(), new AudioClip() };
        sounds.FootstepsConcrete = concrete;
        sounds.FootstepsMetal = new AudioClip[0];
        // SelectHitAudio returns one of the surface's clips, and null for an empty array or an
        // unknown surface name.
        Assert.Contains(sounds.SelectHitAudio("Concrete"), concrete);
        Assert.Null(sounds.SelectHitAudio("Metal"));
        Assert.Null(sounds.SelectHitAudio("Water"));
    }
}
