// Entry of the player's mission award book (UserData._missionAwardBook)
[System.Serializable]
public class MissionBookData
{
}
