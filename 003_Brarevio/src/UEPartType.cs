/// <summary>
/// Body part kinds, with Base first, followed by the spine, head, chest, hips, arms and legs.
/// </summary>
public enum UEPartType {
    Base, Spine, Head, Chest, LeftArm, RightArm, Hips, LeftLeg, RightLeg
}
