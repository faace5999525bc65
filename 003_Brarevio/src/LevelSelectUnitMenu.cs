/*
 * Wires two buttons so that clicking either one hides the unit menu. Each call to Initialize adds
 * a further pair of subscriptions.
 */
using System;
using UniRx;
using UnityEngine;

public class LevelSelectUnitMenu : MonoBehaviour, IInitializer
{
    [SerializeField]
    private LevelMenu unitMenu = default;
    [SerializeField]
    private CommonButtonView unitMenuButton = default;
    [SerializeField]
    private CommonButtonView cancelButton = default;


    public void Initialize()
    {
        unitMenuButton.GetButton().OnClickAsObservable().Subscribe(b => {
            unitMenu.Hide();
        });

        cancelButton.GetButton().OnClickAsObservable().Subscribe(b => {
            unitMenu.Hide();
        });
    }
}
