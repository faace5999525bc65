/*
 * Reloads every part on keyboard shortcuts. Key 2 reads only bundled data, and key 3 prefers the
 * local save and falls back to the bundled one.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.ProBuilder;

public class VELoadUseCase
{
    public void Initialize(VEView view, VEPartVOs partVOs, VEUnitVO unitVO)
    {
        // These subscriptions are tied to the view, so they end when it is destroyed.
        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.Alpha2))
        .Subscribe(_ =>
        {
            Debug.Log("LoadData");
            partVOs.PartVOs.Values.ToList().ForEach(vo =>
            {

                // The unit type is read at key press, so the reload follows the currently selected
                // unit; a part with no data is cleared.
                new VEPartVOIOManager().LoadBuiltIn(unitVO.unitTypeSelector.GetValue(), vo);
            });
        }).AddTo(view);

        Observable.EveryUpdate()
        .Where(_ => Input.GetKeyDown(KeyCode.Alpha3))
        .Subscribe(_ =>
        {
            Debug.Log("LoadData");
            partVOs.PartVOs.Values.ToList().ForEach(vo =>
            {

                // Unlike key 2, a part with no data found is left unchanged instead of cleared.
                new VEPartVOIOManager().LoadSteamLocalOrBuiltIn(unitVO.unitTypeSelector.GetValue(), vo);
            });
        }).AddTo(view);
    }
}
