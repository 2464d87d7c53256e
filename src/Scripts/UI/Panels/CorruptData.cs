/*
 * Restart button: restarts DataManager's load process, then dismisses the panel.
 */
using UnityEngine;

public class CorruptData : BasePanel
{
	public void RestartPressed()
	{
		DataManager.Instance.RestartLoadProcess();
		Dismiss();
	}
}
