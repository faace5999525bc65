/*
 * Once StartUpdate has set the started flag, the next Update calls Initialize on every
 * IInitializer component found under this object, and it does so only once.
 */
#pragma warning disable 1591

using UnityEngine;
using System.Linq;

public class ChildrenInitializer : MonoBehaviour
{
	bool isInitialized = false;
	bool isStarted = false;

	public void Initialize()
	{
	}

	void StartUpdate()
	{
		this.isStarted = true;
	}

	private void Update()
	{
		if (!this.isInitialized && this.isStarted)
		{
			this.GetComponentsInChildren(typeof(IInitializer)).Select(i => (IInitializer)i).ToList().ForEach(i =>
			{
				i.Initialize();
			});

			this.isInitialized = true;
		}
	}

}
#pragma warning restore 1591
