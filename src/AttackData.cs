// Weapon parameters of one attack (melee, gun, shotgun, submachine gun, taser)
[System.Serializable]
public class AttackData
{
	public _eCharacterAction _actionType;
	public float _damage;
	public float _fatigueHit;
	public float _hitDistance;
	public float _timeToCheckHit;
	public float _timeToComplete;
	public bool _taserShock;
	
	public int _gunBulletsInMagazine;
	public int _gunMaxBulletsInMagazine;
	public int _gunMagazinesLeft;
	public int _gunMaxMagazines;
	public float _gunTimeToReload;
	
	//##################################
	// takes a new magazine if there is one left
	public bool _ReloadGun()
	{
		if(_gunMagazinesLeft <= 0){
			return false;
		}
		_gunMagazinesLeft--;
		_gunBulletsInMagazine = _gunMaxBulletsInMagazine;
		return true;
	}
}
