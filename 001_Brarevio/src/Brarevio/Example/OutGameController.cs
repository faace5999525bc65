using Brarevio.Framework;

namespace Brarevio.Example
{
    /// <summary>
    /// Moves between the example's scenes.
    /// </summary>
    public class OutGameController : SingletonMonoBehaviour<OutGameController>
    {
        public void SetCurrentSceneData(AbstractSceneData sceneData)
        {
            LoadSceneUseCase.Execute(sceneData);
        }
    }
}
