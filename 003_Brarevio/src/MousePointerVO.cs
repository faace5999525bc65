/*
 * Derives canPlaceUnit from two private pointer flags: it is true only while the pointer is over
 * interactive terrain and not over UI.
 */
using UniRx;

public class MousePointerVO : IVO
{
    public BoolReactiveProperty canPlaceUnit = new BoolReactiveProperty(false);

    BoolReactiveProperty isOnInteractiveTerrain = new BoolReactiveProperty(false);
    BoolReactiveProperty isOnUI = new BoolReactiveProperty(false);

    public MousePointerVO()
    {
        // Creating a GameObject needs Unity's main thread. The subscriptions are tied to it with
        // AddTo and end when it is destroyed.
        var unityObject = new UnityEngine.GameObject("Observer");

        // ReactiveProperty emits its current value on subscribe, so canPlaceUnit is computed here
        // at once and starts false.
        isOnInteractiveTerrain.Subscribe(_ => canPlaceUnit.Value = CanPlaceUnit()).AddTo(unityObject);       
        isOnUI.Subscribe(_ => canPlaceUnit.Value = CanPlaceUnit()).AddTo(unityObject);
    }

    public void SetIsOnUI(bool value)
    {
        isOnUI.Value = value;
    }
    public void SetIsOnInteractiveTerrain(bool value)
    {
        isOnInteractiveTerrain.Value = value;
    }

    bool CanPlaceUnit()
    {
        return isOnInteractiveTerrain.Value && !isOnUI.Value;
    }

    public bool IsOnUI()
    {
        return isOnUI.Value;
    }
}
