/*
 * Tracks a buff timed in game-calendar half-days from a recorded start; it stays active while
 * half-days remain, or always when marked permanent.
 */
using UnityEngine;

[System.Serializable]
public class LongTermBuffEffect : BuffEffect
{
    public int totalHalfDays;
    public int startHalfDays;
    public bool isCookingBuff;
    public bool isPermanentBuff;

    public LongTermBuffEffect(BuffData data, bool isCookingBuff=false) : this(data, CalendarLogic.GetCurrentHalfDays(), isCookingBuff, false) {
    }

    public LongTermBuffEffect(BuffData data, int startHalfDays, bool isCookingBuff = false, bool isPermanentBuff = false)
    {
        if (data == null)
        {
            // With null data no field is set, so the buff is not permanent and has zero duration.
            return;
        }
        Init(data, 0);

        totalHalfDays = (int)data.duration;
        this.startHalfDays = startHalfDays;
        this.isCookingBuff = isCookingBuff;
        this.isPermanentBuff = isPermanentBuff;
    }

    public int RemainingHalfDays
    {
        get
        {
            // Duration 4 started at half-day 10 gives 1 remaining at half-day 13 and 0 at 14.
            return totalHalfDays - (CalendarLogic.GetCurrentHalfDays() - startHalfDays);
        }
    }

    public override bool CheckTimer(BaseMovementManager bmm)
    {
        // The movement manager argument is not used.
        return (isPermanentBuff || RemainingHalfDays > 0);
    }
}
