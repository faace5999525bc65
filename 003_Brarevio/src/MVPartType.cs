/// <summary>
/// Body part kinds, plus an option part and a base, in declaration order.
/// </summary>
public enum MVPartType {
    Spine, Head, Chest, ArmL, ArmR, Hips, LegL, LegR, Option, Base
}
