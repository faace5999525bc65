/*
 * Level select sub buttons: play, info, back and ranking actions for each mode, plus a workshop
 * button for level editing.
 */
namespace Brarevio.UI
{
    public enum LevelSelectSubButtonType
    {
        ChallengePlay,
        ChallengeInfo,
        EndlessPlay,
        EndlessInfo,
        EndlessRanking,

        PracticePlay,
        PracticeInfo,

        LevelEditPlay,
        LevelEditInfo,
        ChallengeBack,
        EndlessBack,
        InfoBack,

        LevelEditWorkshop,
    }
}
