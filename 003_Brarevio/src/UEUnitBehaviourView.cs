using UnityEngine;

/// <summary>
/// Only holds an animator reference.
/// </summary>
public class UEUnitBehaviourView : MonoBehaviour
{
    public Animator animatorController;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
