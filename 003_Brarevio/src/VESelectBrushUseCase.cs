/*
 * Maps keys T, R and G to the Attach, Erase and Paint brushes by setting stateVO.brushType. The
 * voxel click handlers read this value on each click. Each subscription polls its key every frame
 * and ends with the view.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.ProBuilder;

public class VESelectBrushUseCase
{
    public void Initialize(VEView view, VEStateVO stateVO)
    {
        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.T))
        .Subscribe(_ =>
        {
            stateVO.brushType.SetValueAndForceNotify(VEBrushType.Attach);
        })
        .AddTo(view);

        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.R))
        .Subscribe(_ =>
        {
            stateVO.brushType.SetValueAndForceNotify(VEBrushType.Erase);
        })
        .AddTo(view);

        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.G))
        .Subscribe(_ =>
        {
            stateVO.brushType.SetValueAndForceNotify(VEBrushType.Paint);
        })
        .AddTo(view);
    }
}
