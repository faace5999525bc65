/// <summary>
/// Level select menu modes: None at 0, then unit and each mode's menu.
/// </summary>
public enum LevelSelectMenuMode {
    None,
    Unit,
    Challenge,Endless,Practice,
    LevelEdit,Settings,Progress,
}
