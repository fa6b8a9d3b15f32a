using System.Collections.Generic;
using UnityEngine;

public class PartMap : MonoBehaviour
{
	public static PartMap Instance { get; private set; }

	[SerializeField] private List<Sprite> _hairParts;
	[SerializeField] private List<Sprite> _eyesParts;
	[SerializeField] private List<Sprite> _noseParts;
	[SerializeField] private List<Sprite> _feetParts;

	void Awake()
	{
		Instance = this;
	}

	public Sprite GetPart(ZoombiniAttributes attribute, int trait)
	{
		List<Sprite>[] parts = { _hairParts, _eyesParts, _noseParts, _feetParts };
		return parts[(int)attribute][trait];
	}
}
