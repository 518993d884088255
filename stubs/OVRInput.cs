// Stand-in for OVRInput of Oculus Integration: the Touch controllers are a device, not here; the
// host sets their readings. Only what src/ calls, plus the host's setters.
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    public enum Controller { LTouch = 1, RTouch = 2, Active = 3 }

    // The left hand's trigger is the primary one, the right hand's the secondary.
    public enum Axis1D { PrimaryHandTrigger, SecondaryHandTrigger }

    static readonly Dictionary<Axis1D, float> axes = new Dictionary<Axis1D, float>();
    static readonly Dictionary<Controller, Vector3> velocities = new Dictionary<Controller, Vector3>();
    static readonly Dictionary<Controller, Vector3> angularVelocities = new Dictionary<Controller, Vector3>();

    public static float Get(Axis1D axis, Controller controller = Controller.Active) => axes.GetValueOrDefault(axis);
    public static Vector3 GetLocalControllerVelocity(Controller controller) => velocities.GetValueOrDefault(controller);
    public static Vector3 GetLocalControllerAngularVelocity(Controller controller) => angularVelocities.GetValueOrDefault(controller);

    // Host side: the device's readings.
    public static void Set(Axis1D axis, float value) => axes[axis] = value;
    public static void SetLocalControllerVelocity(Controller controller, Vector3 velocity) => velocities[controller] = velocity;
    public static void SetLocalControllerAngularVelocity(Controller controller, Vector3 velocity) => angularVelocities[controller] = velocity;

    internal static void Clear()
    {
        axes.Clear();
        velocities.Clear();
        angularVelocities.Clear();
    }
}
