using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty; this component adds no behaviour.
/// </summary>
public class UEProjectileLauncherView : MonoBehaviour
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
