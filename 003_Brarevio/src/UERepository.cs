/// <summary>
/// Declares an internal class with no members, state or behavior.
/// </summary>
internal class UERepository
{
}
