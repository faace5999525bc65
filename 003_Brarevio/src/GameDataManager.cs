/*
 * Stores the highest unlocked level for the challenge, endless and extra-challenge modes. In demo
 * mode, the challenge and endless setters ignore their argument and store the serialized demo caps
 * instead.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour
{
  public int MaxChallengeLevel { get; private set; }

  public int MaxEndlessLevel { get; private set; }

  public int MaxExtraChallengeLevel { get; private set; }

  public int maxDemoChallengeLevel;
  public int maxDemoEndlessLevel;

  [SerializeField]
  private bool isEarlyAccess = false;
  public bool isDemo = false;

  public bool IsEaryAccess
  {
    get
    {
      return isEarlyAccess;
    }
  }

  public void SetMaxChallengeLevel(int level)
  {
    if (isDemo)
    {
      MaxChallengeLevel = maxDemoChallengeLevel;
      return;
    }
    MaxChallengeLevel = level;
  }

  public void SetMaxEndlessLevel(int level)
  {
    if (isDemo)
    {
      MaxEndlessLevel = maxDemoEndlessLevel;
      return;
    }
    MaxEndlessLevel = level;
  }

  internal void SetMaxExtraChallengeLevel(int level)
  {
    // This setter has no demo cap and stores the level as given.
    MaxExtraChallengeLevel = level;
  }
}
