// Date and hour of the game's calendar
[System.Serializable]
public class _CalendarInGame
{
	public int _currentYear;
	public int _currentMonth;
	public int _currentDay;
	public float _currentHour;
}
