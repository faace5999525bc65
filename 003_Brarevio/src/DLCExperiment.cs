/*
 * Logs at startup whether Steam reports a hard-coded DLC app id as installed.
 */
using Steamworks;
using UnityEngine;

public class DLCExperiment : MonoBehaviour
{
	private void Start()
	{
		Debug.Log(SteamApps.BIsDlcInstalled(new AppId_t(0u)));
	}

	private void Update()
	{
	}
}
