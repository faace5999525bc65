using UnityEngine;
using UnityEngine.UI;
using UniRx;

/// <summary>
/// Both Unity callbacks are empty; this component adds no behaviour.
/// </summary>
public class GeneratableUIObserver : MonoBehaviour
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
/// <summary>
/// Declares no members and holds no state.
/// </summary>
public class GeneratableUIVO
{

}
