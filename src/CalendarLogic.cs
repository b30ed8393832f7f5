/// <summary>
/// The game's calendar, counted in half-days.
/// </summary>
public static class CalendarLogic
{
    public static int halfDaysPassed;

    public static int GetCurrentHalfDays()
    {
        return halfDaysPassed;
    }
}
