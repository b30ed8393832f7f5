using UnityEngine;

/// <summary>
/// Settings of a buff. For long-term buffs the duration counts half-days.
/// </summary>
public class BuffData : ScriptableObject
{
    public float duration;
}
