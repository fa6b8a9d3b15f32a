using UnityEngine;

public class ModuleControllerBase : MonoBehaviour
{
	protected bool CheckForMainScene()
	{
		return MainController.Instance != null;
	}

	protected virtual void Update()
	{
	}
}
