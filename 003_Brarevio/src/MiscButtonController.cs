/*
 * Binds one button's click to a sound, and for ShowMenu to a panel, according to the serialized
 * InputType. RestartLevel plays Enter or Cancel depending on the view's IsValidState. ShowMenu
 * opens levelMenu only when the state is valid. Cansell always plays Cancel, and any other type
 * subscribes nothing.
 */
using System;
using UniRx;
using UnityEngine;

public class MiscButtonController : MonoBehaviour,IInitializer
{
    [SerializeField]
    private CommonButtonView view = default;
    [SerializeField]
    private InputType type = default;
    [SerializeField]
    private LevelMenu levelMenu = default;


    public void Initialize()
    {
        switch (type)
        {
            case InputType.RestartLevel:
                view.GetButton().OnClickAsObservable().Subscribe(b => {
                    if(view.IsValidState())
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
                    }
                });
                break;
            case InputType.ShowMenu:
                view.GetButton().OnClickAsObservable().Subscribe(b => {
                    if (view.IsValidState())
                    {
                        // Zero delay, and true hides every other LevelMenu first so only this one
                        // is on screen.
                        levelMenu.Show(0.0f, true);
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);
                    }
                    else
                    {
                        SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
                    }
                });
                break;

            case InputType.Cansell:
                view.GetButton().OnClickAsObservable().Subscribe(b => {
                    SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Cancel);
                });
                break;
        }
    }
}
