// Stand-in for NGUI's UISlider (an asset-store package no registry serves): its value, 0 to 1.
public class UISlider
{
    public float value;
}
