/// <summary>
/// Holds a report's score gained, counts of solved and lost mission calls, and an 18-slot per-type
/// counter array that the constructor zeroes.
/// </summary>
public class ReportData
{
    public float _scoreGained;

    public int _missionCallsSolved;
    public int _missionCallsLost;
    public int[] _reportsTypes; // numero de chamados respondido

	public ReportData()
    {
        _scoreGained = 0;

        _missionCallsSolved = 0;
        _missionCallsLost = 0;

        _reportsTypes = new int[18];
        for (int i = 0; i < _reportsTypes.Length; i++)
        {
            _reportsTypes[i] = 0;
        }
    }
}
