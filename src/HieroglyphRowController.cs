/*
 * Shows one attribute's traits in a row of sprite spots and can blink those spots in turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HieroglyphRowController : MonoBehaviour 
{
	[SerializeField] List<SpriteRenderer> _spots;

	private ZoombiniAttributes _attribute;
	public ZoombiniAttributes Attribute { set {_attribute = value;} } 

	private List<int> _traitValues = new List<int>{-1,-1,-1,-1,-1};
	public List<int> TraitValues{ set {_traitValues = value;} }

	public void UpdateDisplay()
	{
		// Loops over the trait values, so _spots needs at least as many entries as that list,
		// which has five by default.
		for(int i=0; i<_traitValues.Count; i++)
		{
			SpriteRenderer spot = _spots[i];
			if(_traitValues[i] > -1)
			{
				Sprite part = PartMap.Instance.GetPart(_attribute, _traitValues[i]);
				spot.sprite = part;
				spot.gameObject.SetActive(true);
			}
			else
			{
				// A value of -1 marks an empty spot and hides it until it gets a trait.
				spot.gameObject.SetActive(false);
			}
		}
	}

	public IEnumerator BlinkSequence()
	{
		yield return new WaitForSeconds(3.5f);

		// After a 3.5 second wait, blinks from the last spot to the first, and each blink finishes
		// before the next one starts.
		for(int i = _spots.Count - 1; i >= 0; i--)
		{
			SpriteRenderer spot = _spots[i];

			SpriteFader fader = spot.GetComponent<SpriteFader>();
			yield return StartCoroutine(fader.DoSingleBlink());
		}

		yield return null;
	}
}
