/*
 * Level edit UI modes: none, or terrain, route, enemy, unit and settings editing.
 */
namespace Brarevio.LevelEdit
{
    public enum KFLevelEditUIMode
    {
        None,
        Terrain,
        Route,
        Enemy,
        Unit,
        Settings,
    }
}
