/*
 * Single-member enum for where a generic type argument needs an enum but none is used, as in
 * LevelStartInfosSO.
 */
namespace DalriVia.Common
{
    public enum NotUsedEnum
    {
        NotUsed,
    }
}
