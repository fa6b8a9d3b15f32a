/*
 * Shows one image from the serialized list of path images for the location tied to a module, and
 * can start a looping fade on the image it shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InterstitialLocationController : MonoBehaviour
{
	[SerializeField] private Module _correspondingModule;

	[SerializeField] private List<GameObject> _pathImages;

	public Module CorrespondingModule
	{
		get
		{
			return _correspondingModule;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
	}


	/// <summary>
	/// level is a zero-based index into _pathImages, and every other image is hidden. For example,
	/// level 3 with three images leaves all of them inactive.
	/// </summary>
	public void SetPathLevel( Int32 level, Boolean loopingFadeAnimation = false )
	{
		Int32 i = 0;
		foreach( GameObject obj in _pathImages )
		{
			if (level == i)
			{
				obj.SetActive(true);
				if (loopingFadeAnimation)
				{
					SpriteFader fader = obj.GetComponent<SpriteFader>();
					if (fader != null)
					{
						fader.StartFadeLoop(false);
					}
				}
			}		
			else
			{
				obj.SetActive(false);
			}
			i++;
		}
	}

	public void DoPathAnimation()
	{
	}


}
