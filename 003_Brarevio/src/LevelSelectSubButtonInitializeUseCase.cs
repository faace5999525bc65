/*
 * Rebuilds the level-select sub buttons: it destroys the grid's existing children, then creates
 * one text button per subButtonsInfo entry in ascending order, registers it under the same key and
 * parents it to the grid.
 */
using System.Collections.Generic;
using System.Linq;
using Brarevio.UI;

//Challenge, Endlessで使ってる都合上、Viewが特例になるので、ここにおいている
internal class LevelSelectSubButtonInitializeUseCase
{
    internal static void Execute(Dictionary<LevelSelectSubButtonType, LevelSelectButtonInfo> subButtonsInfo, Dictionary<LevelSelectSubButtonType, TextButtonView> subButtons, UnityEngine.UI.GridLayoutGroup subButtonsGrid)
    {
        foreach (var transform in subButtonsGrid.transform)
        {
            UnityEngine.Object.Destroy(((UnityEngine.Transform) transform).gameObject);
        }
        //確実に生成順が保唯されるようにList化しておく
        //.各レベル用のボタンをモデルを元に生成
        subButtonsInfo.ToList().OrderBy(i => i.Value.order).ToList().ForEach(kvp =>
        {
            var subButton = TextButtonView.CreateButton(kvp.Value.text);
            // Dictionary.Add throws on a key already present, so subButtons must not hold these
            // keys yet.
            subButtons.Add(kvp.Key, subButton);
            subButton.transform.SetParent(subButtonsGrid.transform);
            // SetParent keeps world position by default, which can alter local scale, so scale is
            // reset to one.
            subButton.transform.localScale = UnityEngine.Vector3.one;
        });    
    }
}
