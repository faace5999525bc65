/*
 * Adds an inspector button through Odin that saves a screenshot of the given size under the given
 * file name, with an empty completion callback.
 */
using UnityEngine;
using Sirenix.OdinInspector;

namespace MelroBex
{
    public class TakeScreenshotComponent : MonoBehaviour
    {
        [Button()]
        private void TakeScreenshot(Vector2 size, string fileNameWithoutExtension)
        {
            MyUtility.TakeScreenshot($@"C:\Users\devuser\Google ドライブ\dev\{fileNameWithoutExtension}.png",
                size, () => { });
        }
    }
}
