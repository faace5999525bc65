/*
 * Shows one level tile's state by switching exactly one of three child objects on: locked,
 * unlocked or cleared. SetState compares the tile's unlockLevel with the level passed in, with
 * separate rules for endless and practice tiles. IsLevelUnlocked works instead from the common
 * controller's highest cleared level.
 */
using UnityEngine;

public class LevelSelectTile : MonoBehaviour, IView
{
    [SerializeField]
    private GameObject locked = default;
    [SerializeField]
    private GameObject unlocked = default;
    [SerializeField]
    private GameObject cleared = default;
    public bool isEndless = false;
    public bool isPractice = false;
    public int unlockLevel = default;

    public void SetState(int level)
    {
        if(isEndless)
        {
            if(unlockLevel <= level)
            {
                SetCleared();
            }
            else
            {
                SetLocked();
            }
        }
        else if (isPractice)
        {
            SetCleared();
        }
        else
        {
            // Example with unlockLevel 3: level 3 with rank NotYet shows unlocked, level 2 shows
            // locked, and level 4, or level 3 with any other rank, shows cleared.
            if(level == unlockLevel && this.GetCommonController<CommonController>().GetChallengeRank(level) == LevelRank.NotYet)
            {
                SetUnlocked();
            }
            else if (level < unlockLevel)
            {
                SetLocked();
            }
            else
            {
                SetCleared();
            }
        }
    }

    private void SetLocked()
    {
        locked.SetActive(true);
        unlocked.SetActive(false);
        cleared.SetActive(false);
    }

    private void SetUnlocked()
    {
        locked.SetActive(false);
        unlocked.SetActive(true);
        cleared.SetActive(false);
    }

    private void SetCleared()
    {
        locked.SetActive(false);
        unlocked.SetActive(false);
        cleared.SetActive(true);
    }

    public bool IsLevelUnlocked()
    {
        // A tile is playable up to one past the highest clear, e.g. max cleared 2 unlocks tiles
        // with unlockLevel 3 or lower.
        return unlockLevel <= this.GetCommonController<CommonController>().GetMaxClearedLevel() + 1;
    }
}
