/*
 * Holds a serialized GameObject reference, while Start and Update do nothing.
 */
using UnityEngine;

public class ProbuilderMeshOptimizeExperiment : MonoBehaviour
{
    [SerializeField] GameObject mesh;
    void Start()
    {
    }

    void Update()
    {
        
    }
}
