using System;
using UnityEngine;

/// <summary>
/// Non NullじゃないことをInspaectorが警告してくれるAttribute
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class CannotBeNullObjectField : PropertyAttribute
{
}
