/// <summary>
/// Callback signature that takes nothing and returns a boolean condition.
/// </summary>
public delegate bool DelegateCondition();
