// Stand-in for NGUI's UISlider (an asset-store package no registry serves): its value, 0 to 1.
using System;

public class UISlider
{
    float current;
    public float value
    {
        get => current;
        set => current = Math.Clamp(value, 0, 1);
    }
}
