/*
 * At start, builds a dialog with a fixed message and an OK button that hides that dialog when
 * pressed.
 */
using MelroBex;
using UnityEngine;
using UnityEngine.UI;

public class InstantiateExperiment : MonoBehaviour
{
	void Start()
	{
		var saveDialog = DialogCreateUseCase.Execute("セーブしました");
		var okButton = ButtonCreateUseCase.Execute("OK", () =>
		{
			saveDialog.dialogViewModel.IsShown.Value = false;
		});
		okButton.SetParent(saveDialog.buttomParent.transform);
	}
}
