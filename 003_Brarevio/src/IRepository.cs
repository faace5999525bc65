/// <summary>
/// A repository that holds value objects.
/// </summary>
public interface IRepository
{
}
