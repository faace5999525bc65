/// <summary>
/// Sound-effect player whose settings come from an inspector-assigned list.
/// </summary>
public class SEAudioPlayer : AudioPlayer<AudioSE>
{
    [UnityEngine.SerializeField] private SEListSO seListSO;

    protected override AudioListSO<AudioSE> GetAudioListSO() => seListSO;
}
