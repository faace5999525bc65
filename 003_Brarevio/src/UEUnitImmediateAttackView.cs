/// <summary>
/// Passes a UEUnitVO to UEUnitImmediateAttackObserver and ignores other VO types.
/// </summary>
public class UEUnitImmediateAttackView : ObserveVOView
{
    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO) UEUnitImmediateAttackObserver.Observe(this, (UEUnitVO)vo);
    }
}
