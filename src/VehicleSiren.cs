using UnityEngine;

public class VehicleSiren : MonoBehaviour {
	public bool lightsON;
	public bool flashing;
	public float maxIntensity = 2.0f;
	public float minIntensity;
	public float multiplier = 2.0f;
	public float flashSpeed = 50.0f;
	public bool _flashFirst; //to allow each two siren lightbar, one being toogled after other
	
	// Use this for initialization
	void Start () {
		
		if(_flashFirst)
		{
		   // Both bars use the same 0.3 s period but start 0.3 s apart, so paired bars flash
		   // alternately.
		   InvokeRepeating("TurnMode",  1.0f, 0.3f);
		}
		else
		{
		   InvokeRepeating("TurnMode", 1.3f, 0.3f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!lightsON)
		{
			light.intensity = 0;
			return;
		}
		
		if(flashing)
		{
			// With defaults min 0, max 2 and multiplier 2, the peak is 1 * 2 = 2, and the negative
			// half of the sine clamps to 0.
			light.intensity = Mathf.Clamp(Mathf.Sin(flashSpeed * Time.fixedTime), minIntensity,maxIntensity) * multiplier;
		}
		else
		{
			light.intensity = 0;
		}
	}
	
	void TurnMode() {
		flashing = !flashing;
	}
	
	public void LightsToogle() {
		lightsON = !lightsON;
	}
}
