/*
 * Holds one player slot's settings. AssignClassData sets the class and, when asked, copies the
 * palette swap at playerPaletteIndex into color, portrait and animator.
 */
using Rewired;
using UnityEngine;

public class PlayerData
{
    public int playerNumber;
    public string playerName;
    public int playerPaletteIndex;
    public PlayerClassData classData;
    public Color color;
    public Sprite pixelPortrait;
    public RuntimeAnimatorController paletteAnimator;
    public Vector2 spawnPos;
    public Player player;
    /// <summary>
    /// Starts true, so a new slot counts as playing until this is set false.
    /// </summary>
    public bool playing = true;

    /// <summary>
    /// With applyPalette, the class's palette swap at playerPaletteIndex is applied too.
    /// </summary>
    public void AssignClassData(PlayerClassData classData, bool applyPalette)
    {
        this.classData = classData;
        if (!applyPalette)
            return;
        // playerPaletteIndex must already be set. An index past the list throws
        // ArgumentOutOfRangeException, and class and colour stay out of step because classData is
        // already assigned.
        PaletteSwap palette = classData.paletteSwaps[playerPaletteIndex];
        color = palette.baseColor;
        pixelPortrait = palette.pixelPortrait;
        paletteAnimator = palette.animator;
    }
}
