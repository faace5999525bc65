/// <summary>
/// Empty base class that gives repositories the IRepository type and adds no members.
/// </summary>
public class BaseRepository : IRepository
{

}
