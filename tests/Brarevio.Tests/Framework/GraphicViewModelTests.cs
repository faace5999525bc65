using Brarevio.Framework;
using UnityEngine;
using Xunit;

namespace Brarevio.Tests.Framework
{
    public class GraphicViewModelTests : Game
    {
        [Fact]
        public void ClickingAButtonRunsItsBehavioursOnce()
        {
            var button = (GameObject) Object.Instantiate(Resources.Load("View/SimpleButton"));
            // One frame lets the instantiated button start before it is clicked.
            EngineLoop.RunFrame();
            var model = button.GetComponent<GraphicViewModel>();

            Click(model);
            Assert.True(button.transform.localScale.x > 1f);

            // Sixty frames let the scale settle back to one and clear both click flags.
            EngineLoop.RunFrames(60);
            Assert.Equal(Vector3.one, button.transform.localScale);
            Assert.False(model.GetFlag(GraphicViewFlag.MouseClicked).Value);
            Assert.False(model.GetFlag(GraphicViewFlag.MouseSecondClicked).Value);

            // Clicked again without leaving it, the button runs its behaviours again and counts a second click.
            Click(model);
            Assert.True(button.transform.localScale.x > 1f);
            Assert.True(model.GetFlag(GraphicViewFlag.MouseSecondClicked).Value);
        }
    }
}
