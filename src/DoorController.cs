using System.Collections.Generic;
using UnityEngine;

public class DoorController : MonoBehaviour
{
	public int rowIndex = -1;
	public int columnIndex = -1;
	public int hallwayIndex = -1;

	public List<MultipartBodyController> inspectedZoombinis = new List<MultipartBodyController>();

	[SerializeField] private SpriteRenderer _sign;
	[SerializeField] private GameObject _bars;
	[SerializeField] private GameObject _platform;

	private ZoombiniAttributes _attribute;
	private int _trait;
	private bool _doorIsBarred;

	public bool InspectionEnabled { get; set; }

	public bool DoorIsBarred
	{
		get
		{
			return _doorIsBarred;
		}
		set
		{
			_doorIsBarred = value;
			_bars.SetActive(value);
		}
	}

	public void SetCriterion(ZoombiniAttributes attribute, int trait)
	{
		_attribute = attribute;
		_trait = trait;
	}

	public void InitAppearance()
	{
		_sign.sprite = PartMap.Instance.GetPart(_attribute, _trait);
		_bars.SetActive(_doorIsBarred);
	}

	public void PutBackZoombinis()
	{
		foreach (MultipartBodyController zoombini in inspectedZoombinis)
		{
			zoombini.SendBackHome();
		}
		inspectedZoombinis.Clear();
	}

	public void RetractPlatform()
	{
		_platform.SetActive(false);
	}
}
