/*
 * Adds a TextViewModel to every TextMeshProUGUI that FindObjectsOfType returns and that lacks one;
 * by default that call skips inactive objects.
 */
using System.Linq;
using UnityEngine;
using TMPro;
using DalriVia;

internal class OnSceneStartLocalizeTextUseCase
{
	internal static void Execute(
	)
	{
		Object.FindObjectsOfType<TextMeshProUGUI>()
		      .ToList()
		      .ForEach(text =>
		      {
			      var view = text.GetComponent<TextViewModel>();
			      if (view == null)
			      {
				      view = text.gameObject.AddComponent<TextViewModel>();
			      }
		      });
	}
}
