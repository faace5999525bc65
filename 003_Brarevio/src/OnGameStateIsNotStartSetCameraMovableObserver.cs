/*
 * Unlocks camera input once, the first time the game state is anything other than Start; First
 * then completes the sequence.
 */
using UniRx;

internal class OnGameStateIsNotStartSetCameraMovableObserver
{
    internal static void Observe(GameStateVO gameStateVO, CameraVO cameraVO)
    {
        gameStateVO.gameState
            .Where(s => s != GameState.Start)
            .First()
            .Subscribe(_ => cameraVO.isStopInput = false);
    }
}
