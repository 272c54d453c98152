/*
 * Controls one shared map camera: the first instance becomes Instance, hides the camera and saves
 * its start position; zoom input then flips between two position and size presets.
 */
using UnityEngine;
using System;

public class MapSystem : MonoBehaviour 
{
	private static MapSystem 	instance;
	
	public  Camera _mapBig_camera;	
	public  int _mapRegionTextId;
	public 	Texture2D[] _mapPlacesAvailable;
	public 	int[] _mapIdForTexts;

	public 	GameObject 	_mapVictimIcon;
	public 	Transform 	_mapZoomOutPos;
	public 	Vector3 	_mapZoomInPos;
	public 	Vector3 	_mapZoomOutPosAdjust 	= new Vector3(0,10,0); 
	
	public float 	projectionSizeZoomIn 	= 500;
	public float 	projectionSizeZoomOut 	= 200;
	
	public bool 	_mapNotZoomed 			= true;
	public static 	MapSystem Instance 		{ get { return instance; } }
	
	void Awake()
	{
		// Extra copies destroy themselves so Instance stays the first one.
		if(instance != null)
		{
			UnityEngine.Object.Destroy(gameObject);
			return;
		}
		instance = this;
		_BigMap_Toogle(false);
		
		// _mapNotZoomed starts true, so this start position is what each unzoom restores.
		_mapZoomInPos = _mapBig_camera.transform.localPosition; 
	}
	
	void Update()
	{
		if(InputsManager.Instance._mapZoom)
		{
			_MapZoom_Toogle();
		}
	}

	public void _MiniMap_Toogle(bool show)
	{
	}
	
	public void _BigMap_Toogle(bool show)
	{
		_mapBig_camera.enabled = show;
	}
	
	public void _MapZoom_Toogle()
	{
		_mapNotZoomed = !_mapNotZoomed;
		
		if(_mapNotZoomed)
		{
			_mapBig_camera.transform.localPosition 	= _mapZoomInPos;	
			_mapBig_camera.orthographicSize 		= projectionSizeZoomIn;
		}
		else
		{
			// With the default adjust, a marker at (0,0,0) puts the camera at (0,10,0).
			_mapBig_camera.transform.localPosition 	= _mapZoomOutPos.localPosition + _mapZoomOutPosAdjust;
			_mapBig_camera.orthographicSize 		= projectionSizeZoomOut;
		}
	}
}
