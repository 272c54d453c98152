// Chat text ids (TextsManager._npcChats) an npc answers with
[System.Serializable]
public class _NpcChatData
{
	public int _chatId_civilian_hello;
	public int _chatId_civilian_didNotSeeSuspect;
	public int _chatId_civilian_sawSuspect;
	public int _chatId_suspect_answerForDrugs;
	public int _chatId_suspect_answerForHidePlace;
	public int _chatId_suspect_answerForOtherCriminals;
	public int _chatId_suspect_surrender;
}
