using UnityEngine;

/// <summary>
/// MonoBehaviour whose Start and Update methods are empty.
/// </summary>
public class LevelResultObserver : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
