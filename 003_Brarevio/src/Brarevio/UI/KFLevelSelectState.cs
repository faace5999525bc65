/*
 * States of the level select screen, from start through each mode's menu.
 */
namespace Brarevio.UI
{
    public enum KFLevelSelectState
    {
        Start,
        Progress,
        Challenge,
        Endless,
        Practice,
        LevelEdit,
        Settings,
        ExtraChallenge,
    }
}
