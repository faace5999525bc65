/// <summary>
/// Data that MySteamFileIOManager saves and loads as JSON.
/// </summary>
[System.Serializable]
public abstract class SavableObject
{
}
