/*
 * Binds the editor cursor's position to a cursor view. Each position change moves the view, and in
 * terrain, unit or route mode it also plays an enter sound. The cursor is shown while the mouse
 * pointer's canPlaceUnit flag is true. Subscriptions are tied to the view passed in.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class InitializeLevelEditorCursorUseCase : ILevelEditorUseCase
{
    private LevelEditCursorVO vo;
    private LevelEditCursorView view;
    public void Initialize(LevelEditCursorView levelEditCursorView)
    {
        var repository = this.GetLevelEditorRepository();
        vo = this.GetLevelEditorRepository().CursorVO;
        view = levelEditCursorView;
        // Assigned with "=", so this replaces any callback already set on the reactive vector
        // instead of adding one.
        vo.reactiveVector3.onReactiveVector3ValueChanged = () =>
        {   
            view.transform.position = vo.reactiveVector3.GetVector();

            var types = new List<LevelEditMode>() {LevelEditMode.Terrain, LevelEditMode.Unit, LevelEditMode.Route};
            if (types.Contains(repository.LevelEditorMode.Value))
            {
                SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.Enter);    
            }
            
        };

        this.GetLevelEditorRepository().MousePointerVO.canPlaceUnit.Subscribe((c) =>
        {
            vo.isActive.Value = c;
        }).AddTo(view);

        vo.isActive.Subscribe(b => view.gameObject.SetActive(b)).AddTo(view);

        // Set after both subscriptions exist, so the view is deactivated through the isActive
        // subscription.
        vo.isActive.Value = false;
    }
}
