/*
 * Groups the location controllers and the background object of one interstitial screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InterstitialSet : MonoBehaviour
{
	public List<InterstitialLocationController> locations;

	public GameObject background;		
	
}
