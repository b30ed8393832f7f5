/*
 * A class's data asset listing its palette swaps: base color, pixel portrait and animator, which
 * PlayerData.AssignClassData copies.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerClassData : ScriptableObject
{
    public List<PaletteSwap> paletteSwaps = new List<PaletteSwap>();
}

[System.Serializable]
public class PaletteSwap
{
    public Color baseColor;
    public Sprite pixelPortrait;
    public RuntimeAnimatorController animator;
}
