/// <summary>
/// Holds the attack sound and passes a UEUnitVO to UEUnitVoiceObserver; other VO types are ignored.
/// </summary>
public class UEUnitSoundView : ObserveVOView
{
    public SE attackSE;
    public override void ObserveVO(IObservableVO vo)
    {
        if (vo is UEUnitVO) UEUnitVoiceObserver.Observe(this, (UEUnitVO)vo);
    }
}
