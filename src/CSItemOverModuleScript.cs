/*
 * Shows the item-over panel when the module first runs and hides it on its last run, keeping no
 * state of its own.
 */
using UnityEngine;

public class CSItemOverModuleScript : CSModuleBaseScript {

	public CSItemOverModuleScript () {}

	public override void Initial()
	{}

	public override void Destroy()
	{}

	public override void DoFirstRun()
	{
		CSPanelControllerScript.ShowItemOver();
	}

	public override void DoLastRun()
	{
		CSPanelControllerScript.HideItemOver();
	}

	public override void DoRun()
	{
	}

}
