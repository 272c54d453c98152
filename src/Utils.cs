// Static helpers
public static class Utils
{
	//##################################
	// seconds to "hh:mm:ss" (hms) or "mm:ss" (ms)
	public static string ConvertRealTime(float time, ConvertTimeType type)
	{
		int total = (int)time;
		int h = total / 3600;
		int m = (total % 3600) / 60;
		int s = total % 60;
		
		if(type == ConvertTimeType.hms){
			return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
		}
		return (m + h * 60).ToString("00") + ":" + s.ToString("00");
	}
}
