/*
 * Checks small scene helpers one component at a time: the bobbing arrow, the arrow that faces a
 * target, the arrow hidden while a car is inside, the minimap camera that follows a player or car
 * camera, and the start-up object switcher with the attached helicopter. Each test sets public
 * fields directly, steps frames with Run and reads transforms or activeSelf.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HelperTests : SceneTest {
    [Fact]
    public void TheArrowBobsTurnsToItsTargetAndHidesWhileACarIsInside() {
        Arrow_Jump jump = Add<Arrow_Jump>();
        jump.Arrow_Parent = Obj("ArrowParent").transform;
        jump.Target_Up = Obj("Up").transform;
        jump.Target_Up.position = new Vector3(0, 2, 0);
        jump.Target_Down = Obj("Down").transform;
        // With these settings the arrow stands at Target_Up (y 2) after 0.5 s and is back at
        // Target_Down (y 0) one second later.
        jump.Speed = 10;
        jump.Delay = 1;
        Arrow_Direction direction = Add<Arrow_Direction>();
        direction.Target = Obj("Target").transform;
        direction.Target.position = new Vector3(10, 0, 0);
        Run(0.5f);
        Assert.Equal(2, jump.Arrow_Parent.position.y);
        // A forward x of 1 means the arrow points along +x, straight at its target at (10, 0, 0).
        Assert.Equal(1, direction.transform.forward.x, 3);
        Run(1);
        Assert.Equal(0, jump.Arrow_Parent.position.y);

        Arrow_Visibility_Control visibility = Add<Arrow_Visibility_Control>();
        visibility.Target = Obj("Arrow");
        // Only a collider tagged Car_Colliders hides the arrow. One tagged Player leaves it shown,
        // and the car's exit shows it again.
        Collider car = Hit("Car", "Car_Colliders");
        visibility.gameObject.SendMessage("OnTriggerEnter", Hit("Walker", "Player"));
        Assert.True(visibility.Target.activeSelf);
        visibility.gameObject.SendMessage("OnTriggerEnter", car);
        Assert.False(visibility.Target.activeSelf);
        visibility.gameObject.SendMessage("OnTriggerExit", car);
        Assert.True(visibility.Target.activeSelf);
    }

    [Fact]
    public void TheMapCameraFollowsTheTargetAtItsOwnHeight() {
        Map_Manager map = Add<Map_Manager>();
        map.Cam_Player = Obj("PlayerCam").transform;
        map.Cam_Player.position = new Vector3(3, 1, 4);
        map.Cam_Player.eulerAngles = new Vector3(0, 30, 0);
        map.Cam_Car = Obj("CarCam").transform;
        map.Cam_Car.position = new Vector3(7, 2, 8);
        map.Cam_Car.eulerAngles = new Vector3(0, 200, 0);
        map.Cam_Map = Obj("MapCam").transform;
        map.Cam_Map.position = new Vector3(0, 50, 0);
        map.Cam_Map.eulerAngles = new Vector3(60, 0, 0);
        Look_At_target look = Add<Look_At_target>();
        look.MM = map;
        Run(0.1f);
        // The map camera takes x and z from the active camera but keeps its own height of 50 and
        // its pitch of 60. Of the rotation, it copies only the yaw.
        Assert.Equal(new Vector3(3, 50, 4), map.Cam_Map.position);
        Assert.Equal(30, map.Cam_Map.eulerAngles.y, 3);
        Assert.Equal(60, map.Cam_Map.eulerAngles.x, 3);
        map.Switch_Car_Cam();
        Run(0.1f);
        Assert.Equal(new Vector3(7, 50, 8), map.Cam_Map.position);
        Assert.Equal(200, map.Cam_Map.eulerAngles.y, 3);
        // 0.647 is 7/√117, the x of the unit vector from the origin to the car camera at (7, 2,
        // 8). Look_At_target therefore faces the position of whichever camera is active.
        Assert.Equal(0.647f, look.transform.forward.x, 3);
        map.Switch_Player_Cam();
        Run(0.1f);
        Assert.Equal(new Vector3(3, 50, 4), map.Cam_Map.position);
    }

    [Fact]
    public void SceneSetupSwitchesTheListedObjectsAndTheAttachedHelicopterMoves() {
        // The objects are switched after a delay: untouched after two 0.1 s frames, switched after
        // four.
        Enable_Disable_Objects setup = Add<Enable_Disable_Objects>();
        setup.Objects_Enable = new List<GameObject> { Obj("Shown", active: false) };
        setup.Objects_Disable = new List<GameObject> { Obj("Hidden") };
        Heli_Movement_Attached heli = Add<Heli_Movement_Attached>();
        Heli_Movement_Attached turned = Add<Heli_Movement_Attached>();
        turned.transform.rotation = Quaternion.Euler(0, 90, 0);
        Run(0.2f);
        Assert.False(setup.Objects_Enable[0].activeSelf);
        Assert.True(setup.Objects_Disable[0].activeSelf);
        Run(0.2f);
        Assert.True(setup.Objects_Enable[0].activeSelf);
        Assert.False(setup.Objects_Disable[0].activeSelf);
        // Each helicopter moves along its own forward axis: 0.8 along z when unrotated, and 0.8
        // along x when turned 90° about y, after four frames.
        Assert.Equal(0.8f, heli.transform.position.z, 3);
        Assert.Equal(0.8f, turned.transform.position.x, 3);
    }
}
