using System;
using UnityEngine;

/// <summary>
/// Holder class for screen resolution instead of the limited default get and set methods like width and height, this contains both..
/// </summary>
[Serializable]
public class MHResolution
{
    /// <summary>
    /// Public fields so Unity serializes them; values are never range-checked.
    /// </summary>
    public int width, height;
}
