/*
 * Empty MonoBehaviour: its Start and Update hooks contain no code.
 */
using MelroBex;
using UnityEngine;
using UnityEngine.UI;

public class DialogExperiment : MonoBehaviour
{
  private void Start()
  {

  }

  void Update()
  {

  }
}
