using UnityEngine;
using System.Collections.Generic;

public class VehicleCarCustom : MonoBehaviour
{
	public VehicleCarController _carController;
	public VehicleCarWheel _carWheelControl;
		
	//--
	public List<GameObjectTypes> _wheelTypes;
	public GameObject[] _sirenTypes; //a siren lightbar object has a light inside
	public List<GameObjectTypes> _sirenLights;
	public Light[] _sirenMainLights;
	public Light[] _sirenSecondaryLights;
	public List<GameObjectTypes> _colorTypes; //change mesh color

	/// <summary>
	/// Hides every wheel set, then shows set id and gives its first four transforms to the wheel
	/// script. id must be a valid index and that set needs at least four objects.
	/// </summary>
	public void _ChangeWheel(int id)
	{
		// With an empty list nothing changes and nothing is logged.
		if(_wheelTypes.Count <= 0)
		{
			return;
		}
		
		//desativa as rodas e embica N para deixar menor codigo
		for(int i = 0; i < _wheelTypes.Count; i++)
		{
			for(int t = 0; t < _wheelTypes[i]._objectTypes.Length; t++)
			{
			   _wheelTypes[i]._objectTypes[t].SetActive(false);
			}
		}
		
		//ativa novas rodas escolhidas
		Transform[] newWheels = new Transform[4];
		// Exactly four wheels are taken, one for each graphics slot in VehicleCarWheel.
		for(int i = 0; i < 4; i++)
		{
			_wheelTypes[id]._objectTypes[i].SetActive(true);
			newWheels[i] = _wheelTypes[id]._objectTypes[i].transform;
		}
		
		//substitui os transform das rodas
		_carWheelControl._WheelGraphics_Change(newWheels);
		
		//log
		SystemManager._SaveLog(this.name, "Custom wheels changed to "+ id.ToString(), false);
	}
	
	/// <summary>
	/// Leaves only lightbar id active. Its lamps are shown only when the controller reports siren
	/// lights on, and id must be valid for both _sirenTypes and _sirenLights.
	/// </summary>
	public void _ChangeSirenLightbar(int id)
	{
		if(_sirenTypes.Length <= 0)
		{
			return;
		}
		
		//desativa os sirenes
		for(int i = 0; i < _sirenTypes.Length; i++)
		{
			_sirenTypes[i].SetActive(false);
		}
		_sirenTypes[id].SetActive(true);
		
		//desativa as lampadas
		for(int i = 0; i < _sirenLights.Count; i++)
		{
			for(int t = 0; t < _sirenLights[i]._objectTypes.Length; t++)
			{
				_sirenLights[i]._objectTypes[t].SetActive(false);
			}
		}
		//ativa as lampadas carregadas na UI
		if(_carController._sirenLightsOn)
		{
			for(int i = 0; i < _sirenLights.Count; i++)
			{
				if(i == id)
				{
					for(int t = 0; t < _sirenLights[i]._objectTypes.Length; t++)
					{
						_sirenLights[i]._objectTypes[t].SetActive(true);
					}
					break;
				}
			}
		}
		// Assigned even when the lamps stay hidden, so the controller always holds the lamps of
		// the chosen lightbar.
		_carController._sirenLights = _sirenLights[id]._objectTypes;
		
		
		//To keep low center of mass script
		_carController.rigidbody.centerOfMass = _carController._centerOfMass.localPosition;
		
		
		//log
		SystemManager._SaveLog(this.name, "Custom siren lightbar changed to "+ id.ToString(), false);
	}
	
	/// <summary>
	/// Every colour set is hidden first so only set id shows. There is no empty check, so id must
	/// index _colorTypes.
	/// </summary>
	public void _ChangeCarTextureColor(int id)
	{
		//desativa os geometrias
		for(int i = 0; i < _colorTypes.Count; i++)
		{
			for(int t = 0; t < _colorTypes[i]._objectTypes.Length; t++)
			{
				   _colorTypes[i]._objectTypes[t].SetActive(false);
			}
		}
		
		//ativa geometria escolhida
		for(int i = 0; i < _colorTypes[id]._objectTypes.Length; i++)
		{
			_colorTypes[id]._objectTypes[i].SetActive(true);
		}
		
		//log
		SystemManager._SaveLog(this.name, "Custom vehicle texture changed to "+ id.ToString(), false);
	}
	
	/// <summary>
	/// id 0 gives red, 1 gives blue, and any other value gives white. Re-running the lightbar
	/// change with the saved lightbar type brings lamp visibility back in line with the siren
	/// state.
	/// </summary>
	public void _ChangeSirenMainLightColor(int id, bool forceSirenOn)
	{
		Color color = new Color();//white
		if(id == 0)
		{
			color = Color.red;
		}
		else if(id == 1)
		{
			color = Color.blue;
		}
		else
		{
			color = Color.white;
		}
		
		//fazendo alteracoes
		for(int i = 0; i < _sirenMainLights.Length; i++)
		{
			_sirenMainLights[i].color = color;
		}
		
		//ativando os sirenes caso pedido
		if(forceSirenOn)
		{
			_carController._Siren_LightsToogle(true);
		}
		
		//rodando novamente o 'func de troca de lightbar', para garantir que o objeto das lampadas, sera atualizado, caso ele tenha sido toogled off
		//isso serve para caso se troque novamente o lightbar, irá manter a lightbar desligada caso o jogador tenha escolhido tal configuracao
		_ChangeSirenLightbar( GameManager.Instance._getUserData_Vehicle_policeLightbarsType );
		
		//log
		SystemManager._SaveLog(this.name, "Custom vehicle siren main color changed to "+ id.ToString(), false);
	}
	
	/// <summary>
	/// Same colour mapping and lightbar refresh as the main lights, applied to the secondary
	/// lights.
	/// </summary>
	public void _ChangeSirenSecondaryLightColor(int id, bool forceSirenOn)
	{
		Color color = new Color();//white
		if(id == 0)
		{
			color = Color.red;
		}
		else if(id == 1)
		{
			color = Color.blue;
		}
		else
		{
			color = Color.white;
		}
		
		//fazendo alteracoes
		for(int i = 0; i < _sirenSecondaryLights.Length; i++)
		{
			_sirenSecondaryLights[i].color = color;
		}
		
		//ativando os sirenes caso pedido
		if(forceSirenOn)
		{
			_carController._Siren_LightsToogle(true);
		}
		
		//rodando novamente o 'func de troca de lightbar', para garantir que o objeto das lampadas, sera atualizado, caso ele tenha sido toogled off
		//isso serve para caso se troque novamente o lightbar, irá manter a lightbar desligada caso o jogador tenha escolhido tal configuracao
		_ChangeSirenLightbar( GameManager.Instance._getUserData_Vehicle_policeLightbarsType );
		
		//log
		SystemManager._SaveLog(this.name, "Custom vehicle siren secondary color changed to "+ id.ToString(), false);
		
		
	}
}
