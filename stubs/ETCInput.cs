// Small working replacement for Easy Touch Controls' ETCInput, an asset-store package no registry serves.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static Dictionary<string, (string control, float value)> axes = new();
    static Dictionary<string, float> sensitivities = new();
    static HashSet<string> deactivated = new();

    // Nothing is drawn here, so no transform is turned.
    public static void SetAxisDirecTransform(string axis, Transform transform)
    {
    }

    public static void SetAxisSensitivity(string axis, float sensitivity) => sensitivities[axis] = sensitivity;

    public static float GetAxisSensitivity(string axis) => sensitivities.GetValueOrDefault(axis);

    public static float GetAxis(string axis) => axes.TryGetValue(axis, out var a) && !deactivated.Contains(a.control) ? a.value : 0;

    public static void SetControlActivated(string control, bool activated)
    {
        if (activated)
            deactivated.Remove(control);
        else
            deactivated.Add(control);
    }

    // The stand-in's own: a finger on a control moves one of its axes.
    public static void SetAxisValue(string control, string axis, float value) => axes[axis] = (control, value);
}
