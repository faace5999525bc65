/// <summary>
/// Holds no state; its only member is an empty constructor.
/// </summary>
public class EnemiesMatrixVO
{
    public EnemiesMatrixVO()
    {

    }
}
