// Small working replacement for Easy Touch Controls' ETCInput (an asset-store package no registry serves):
// named axes, each owned by a touch control, and controls that can be deactivated.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static Dictionary<string, float> values = new(), sensitivities = new();
    static Dictionary<string, string> controls = new();
    static Dictionary<string, Transform> directTransforms = new();
    static HashSet<string> deactivated = new();

    public static void SetAxisDirecTransform(string axis, Transform transform) => directTransforms[axis] = transform;

    public static void SetAxisSensitivity(string axis, float sensitivity) => sensitivities[axis] = sensitivity;

    public static float GetAxisSensitivity(string axis) => sensitivities.GetValueOrDefault(axis);

    // A deactivated control's axes read 0.
    public static float GetAxis(string axis) => deactivated.Contains(controls.GetValueOrDefault(axis, "")) ? 0 : values.GetValueOrDefault(axis);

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
        controls[axis] = control;
        values[axis] = value;
    }
}
