/*
 * Level marker whose shape object is hidden on Awake.
 */
using UniRx;
using UnityEngine;
using UnityEngine.Events;

public class CheckPoint : MonoBehaviour, ILevelView, IView
{
    [SerializeField] private GameObject shape;

    private void Awake()
    {
        shape?.SetActive(false);
    }
}
