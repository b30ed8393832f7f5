/// <summary>
/// A buff in effect: its data and when it started.
/// </summary>
[System.Serializable]
public abstract class BuffEffect
{
    public BuffData data;
    public float startTime;

    public void Init(BuffData data, float startTime)
    {
        this.data = data;
        this.startTime = startTime;
    }

    /// <summary>
    /// True while the buff is still in effect on that character.
    /// </summary>
    public abstract bool CheckTimer(BaseMovementManager bmm);
}
