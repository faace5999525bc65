/// <summary>
/// Editable parts with explicit values: six body parts at 0 to 5, then ten option slots at 6 to 15.
/// </summary>
public enum VEPartType
{
    Spine = 0,
    Head = 1,
    LeftArm = 2,
    RightArm = 3,
    LeftLeg = 4,
    RightLeg = 5,
    Option0 = 6,
    Option1 = 7,
    Option2 = 8,
    Option3 = 9,
    Option4 = 10,
    Option5 = 11,
    Option6 = 12,
    Option7 = 13,
    Option8 = 14,
    Option9 = 15,
}
