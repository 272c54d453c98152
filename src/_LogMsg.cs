// One line of SystemManager's log
public class _LogMsg
{
	public string _script;
	public string _msg;
	/// <summary>
	/// True marks the line as an error rather than an ordinary message.
	/// </summary>
	public bool _isError;
}
