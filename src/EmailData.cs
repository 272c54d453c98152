[System.Serializable]
public class EmailData
{
    /// <summary>
    /// Calendar entry for this email.
    /// </summary>
    public _CalendarInGame _calendar;
    public string _from = string.Empty;
    public string _alias = string.Empty; // usado para listar em tela, se for vazio não aparece email.
    public _eEmailRegistry _emailID;
    public bool _readed;
    public bool _showNewMailMsg;
    public bool _receiveWhenStartGame;

    /// <summary>
    /// Starts with id none, which the computer email view treats as having no message body to show.
    /// </summary>
    public EmailData()
    {
        _from = string.Empty;
        _emailID = _eEmailRegistry.none;
        _readed = false;
        _showNewMailMsg = false;
        _receiveWhenStartGame = false;
    }
}
