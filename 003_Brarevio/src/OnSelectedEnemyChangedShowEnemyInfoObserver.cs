/*
 * Pushes each selected enemy type, including the current one at subscription, into the info dialog
 * and then activates the dialog.
 */
using UniRx;
using Brarevio.UI;

internal class OnSelectedEnemyChangedShowEnemyInfoObserver
{
	internal static void Observe(
		ReactiveProperty<EnemyType> selectedEnemyTypeInfo,
		EnemyInfoDialogView enemyInfoDialog
	)
	{
		selectedEnemyTypeInfo
			.Subscribe(i =>
			{
				enemyInfoDialog.SetEnemyType(i);
				enemyInfoDialog.gameObject.SetActive(true);
			})
			.AddTo(enemyInfoDialog);
	}
}
