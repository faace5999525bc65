/*
 * Empty method that Unity calls once at startup, after the first scene loads.
 */
using UnityEngine;

public class MyGraphicsSettings
{
  [RuntimeInitializeOnLoadMethod]
  private static void OnRuntimeMethodLoad()
  {
  }
}
