/*
 * Places one level-select tile on a grid by its level number, shows a locked, unlocked or cleared
 * look in challenge mode, and plays a rise-up animation each time it is enabled.
 */
using DG.Tweening;
using UnityEngine;

public class LevelTileView : MonoBehaviour, IView
{
    public System.Collections.Generic.List<Collider> playableHitBoxes;
    public System.Collections.Generic.List<Collider> unplayableHitBoxes;
    public int level;
    public GameMode playMode;

    /// <summary>
    /// 初期表示アニメーション用
    /// </summary>
    [SerializeField]
    GameObject animationParent;

    [SerializeField]
    GameObject lockedTile;
    [SerializeField]
    GameObject unlockedTile;
    [SerializeField]
    GameObject clearedTile;

    Vector3 position;

    public void Initialize(int level, int maxClearedLevel, GameMode playMode)
    {
        this.level = level;
        this.playMode = playMode;
        SetPosition(level);

        // Only challenge mode switches the tile objects; in other modes they keep whatever active
        // state they had.
        if (playMode == GameMode.Challenge)
        {
            // With maxClearedLevel 4, levels up to 4 show cleared, level 5 unlocked and 6 onward
            // locked.
            if (level <= maxClearedLevel)
            {
                SetCleared();
            }
            // 攻略済みの最大レベル ｜ 未攻略の最小レベル
            else if (level == maxClearedLevel + 1)
            {
                SetUnlocked();
            }
            else
            {
                SetLocked();
            }
        }
    }

    void SetPosition(int number)
    {
        // Ten tiles per row: level 23 gives row 2 and column 3 - 4 = -1, so the tile sits at (-1,
        // 0, 2); columns run from -4 to 5.
        int line = number / 10;
        int column = (number % 10) - 4;
        transform.position = Vector3.right * column + Vector3.forward * line;
    }

    void OnEnable()
    {
        // Killing old tweens first keeps a quick re-enable from stacking two rises.
        animationParent.transform.DOKill();
        animationParent.transform.DOLocalMoveY(-2f, 0.2f)
            .SetDelay(level / 30f)
            .From()
            .OnComplete(() => {
                animationParent.transform.localPosition = Vector3.zero;
            });
    }

    void SetLocked()
    {
        lockedTile.SetActive(true);
        unlockedTile.SetActive(false);
        clearedTile.SetActive(false);
    }

    void SetUnlocked()
    {
        lockedTile.SetActive(false);
        unlockedTile.SetActive(true);
        clearedTile.SetActive(false);
    }

    void SetCleared()
    {
        lockedTile.SetActive(false);
        unlockedTile.SetActive(false);
        clearedTile.SetActive(true);
    }
}
