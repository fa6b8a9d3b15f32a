// Stand-in for the iTween plug-in: a running tween is an iTween component on the object it moves.
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}
}
