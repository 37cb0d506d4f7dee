// Small working replacement for Easy Touch Controls' ETCInput (an asset-store package no registry serves):
// named axes, each owned by a touch control, and controls that can be deactivated.
using System.Collections.Generic;
using UnityEngine;

public class ETCAxis
{
    public string control;
    public float value;
    public float sensitivity;
    public Transform directTransform;
}

public static class ETCInput
{
    static Dictionary<string, ETCAxis> axes = new Dictionary<string, ETCAxis>();
    static HashSet<string> deactivated = new HashSet<string>();

    static ETCAxis Axis(string name)
    {
        if (!axes.ContainsKey(name))
            axes[name] = new ETCAxis();
        return axes[name];
    }

    public static void SetAxisDirecTransform(string axis, Transform transform) => Axis(axis).directTransform = transform;

    public static void SetAxisSensitivity(string axis, float sensitivity) => Axis(axis).sensitivity = sensitivity;

    public static float GetAxisSensitivity(string axis) => Axis(axis).sensitivity;

    // A deactivated control's axes read 0.
    public static float GetAxis(string axis) => deactivated.Contains(Axis(axis).control) ? 0 : Axis(axis).value;

    public static void SetControlActivated(string control, bool activated)
    {
        if (activated)
            deactivated.Remove(control);
        else
            deactivated.Add(control);
    }

    // The stand-in's own: a finger on a control moves one of its axes.
    public static void SetAxisValue(string control, string axis, float value)
    {
        Axis(axis).control = control;
        Axis(axis).value = value;
    }
}
