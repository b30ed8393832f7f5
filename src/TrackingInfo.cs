/*
 * Collects gameplay statistics in public fields: distances and menu time are floats, the rest are
 * whole-number counts, and the class is serializable so Unity can store them.
 */
using UnityEngine;

[System.Serializable]
public class TrackingInfo {
    public int deaths;
    public int kills;
    public int damageTaken;
    public int damageInflicted;
    public int bossDamageInflicted;
    public int specialDamageInflicted;
    public int revivedOther;
    public int smashablesSmashed;
    public int aggroTriggered;
    public int interactions;
    public int opalsCollected;
    public float distanceWalked;
    public int buttonsPressed;
    public float distancePushedByOthers;
    public float distancePushingOthers;
    public float timeInMenus;
    public int votesAgainstMajority;
    public int finalHits;

    /// <summary>
    /// Delegates to ResetInfo, so a new instance and a reset one start in the same all-zero state.
    /// </summary>
    public TrackingInfo() {
        ResetInfo();
    }

    /// <summary>
    /// Clears each field one by one; a counter added to the class must also be zeroed here, or its
    /// value will survive a reset.
    /// </summary>
    public void ResetInfo() {
        this.deaths = 0; 
        this.kills = 0;
        this.damageTaken = 0;
        this.damageInflicted = 0;
        this.bossDamageInflicted = 0;
        this.specialDamageInflicted = 0;
        this.revivedOther = 0;
        this.smashablesSmashed = 0;
        this.aggroTriggered = 0;
        this.interactions = 0;
        this.opalsCollected = 0;
        this.distanceWalked = 0f;
        this.buttonsPressed = 0;
        this.distancePushedByOthers = 0;
        this.distancePushingOthers = 0;
        this.timeInMenus = 0;
        this.votesAgainstMajority = 0;
        this.finalHits = 0;
    }
}
