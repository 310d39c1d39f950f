using UnityEngine;

/// <summary>
/// One game module (login, main menu, gameplay, ...). CSModuleSystemInterface calls Initial once
/// at start-up, DoFirstRun when the module is entered, DoRun every frame while it is current,
/// DoLastRun when it is left and Destroy when the module system goes away.
/// </summary>
public class CSModuleBaseScript : MonoBehaviour {

	public virtual void Initial()
	{}

	public virtual void Destroy()
	{}

	public virtual void DoFirstRun()
	{}

	public virtual void DoLastRun()
	{}

	public virtual void DoRun()
	{}
}
