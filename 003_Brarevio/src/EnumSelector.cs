/*
 * Keeps a list of enum values, at first every value of T as Enum.GetValues returns them, and a
 * cursor index into it that is set by value, set directly, or stepped with wrap-around.
 */
using System;
using System.Collections.Generic;

// Enum型を管理しやすいようにListで管理するクラス
public class EnumSelector<T> where T : Enum
{
  public List<T> values = new List<T>((T[])Enum.GetValues(typeof(T)));

  public int Index
  {
    get;
    private set;
  }

  public T GetValue()
  {
    return values[Index];
  }

  public void Set(T target)
  {
    for (var i = 0; i < values.Count; i++)
    {
      if (values[i].Equals(target))
      {
        Index = i;
        return;
      }
    }
  }

  public void SetIndex(int index)
  {
    Index = index;
  }

  public void AddIndex(int value)
  {
    var count = values.Count;
    // Wraps into 0..count-1: with count 3, Index 2 and AddIndex(2), Index becomes 4 and then 1.
    Index += value;
    while (Index < 0)
    {
      Index += count;
    }

    while (count <= Index)
    {
      Index -= count;
    }
  }

  public void SetValues(List<T> values)
  {
    this.values = values;
  }
}
