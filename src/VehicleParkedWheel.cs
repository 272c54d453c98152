/*
 * Moves and spins a parked car's wheel meshes from its WheelColliders, only while the linked
 * controller has real physics on. Each frame, each mesh is placed at the ground hit below its
 * collider, or at full suspension drop, then rotated by its accumulated spin.
 */
using UnityEngine;

public class VehicleParkedWheel : MonoBehaviour
{
	public VehicleParkedController _carController;
	
	// to set where the wheels should be
	[SerializeField] private WheelCollider[] _wheelColliders = new WheelCollider[4];
	[SerializeField] private Transform[] _wheelGraphics = new Transform[4];

	private Vector3[] updatedPosition;
	private Quaternion[] updatedRotation;

	//rotation of the wheel towards the direction the car is taking
	private float[] rotationValue;
	
	void Awake()
	{
	
	}
	
	// Use this for initialization
	void Start()
	{
		updatedPosition = new Vector3[_wheelColliders.Length];
		updatedRotation = new Quaternion[_wheelColliders.Length];
		rotationValue = new float[_wheelColliders.Length];
	}

	void Update()
	{
		_Handle_RealPhysics();
	}
	
	void _Handle_RealPhysics()
	{
		//updating position
		if(_carController._physicsUnreal)
		{
			// A kinematic car has disabled colliders, so the meshes are left where they are.
			return;
		}
		
		if(GameManager.Instance == null)
		{
			return;
		}

		for(int i = 0; i < _wheelColliders.Length; i++)
		{
			RaycastHit hit;
			Vector3 raycastPos = _wheelColliders[i].transform.TransformPoint(_wheelColliders[i].center);
			// The ray length is suspension travel plus radius, which reaches the lowest point the
			// tyre can touch.
			if (Physics.Raycast(raycastPos, -_wheelColliders[i].transform.up, out hit, _wheelColliders[i].suspensionDistance + _wheelColliders[i].radius))
			{
				updatedPosition[i] = hit.point + _wheelColliders[i].transform.up * (_wheelColliders[i].radius);
			}
			else
			{
				updatedPosition[i] = raycastPos - _wheelColliders[i].transform.up * _wheelColliders[i].suspensionDistance;
			}
			
			_wheelGraphics[i].position = updatedPosition[i];
		}
		
		//updating rotation
		for(int i = 0; i < _wheelColliders.Length; i++)
		{
			updatedRotation[i] = _wheelColliders[i].transform.rotation * Quaternion.Euler(rotationValue[i], 0, 0);
			// Spin builds up at rpm * 2 degrees per second. The angle applied is the one from
			// before this frame's addition.
			rotationValue[i] += _wheelColliders[i].rpm * 2f * Time.deltaTime;
			
			_wheelGraphics[i].rotation = updatedRotation[i];
		}
	}
}
