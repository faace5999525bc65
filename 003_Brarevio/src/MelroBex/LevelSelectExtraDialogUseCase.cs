/*
 * Builds the extra level dialog of the level select screen. It looks up views under parent by
 * LevelSelectViewType and initializes every ITransformBehaviourable beneath it, inactive ones
 * included. It then loads the extra level data and swaps the old level buttons for one clone of
 * the template per level; clicking a clone loads its level in LevelEditChallenge mode. Open and
 * close buttons set the dialog's flag, and every subscription is bound to
 * CurrentSceneObserver.Observer.
 */
using System.Linq;
using UnityEngine;
using UniRx;
using TMPro;
using Brarevio.Framework;

namespace MelroBex
{
    public class LevelSelectExtraDialogUseCase
    {
        public void Initialize(Transform parent)
        {

            // UseCases
            var GetLevelSelectViewExtraTransformsUseCase = new GetEnumComponentUseCase<LevelSelectViewType>();

            var extraViews =  GetLevelSelectViewExtraTransformsUseCase.Execute(parent);
            parent.GetComponentsInChildren<ITransformBehaviourable>(true).ToList().ForEach(e=>e.Initialize());
            // Tries LevelData/Extra/0 to 99 in order and stops at the first index whose gameMode
            // is 0. For example, if 0 to 2 are valid and 3 reads 0, three levels load even if 4
            // exists.
            var extraLevelDatas = Enumerable.Range(0, 100).TakeWhile(i=>
                new LevelDataFileLoader().LoadFromResources($"LevelData/Extra/{i}").gameMode !=  0
            )
            .Select(i=>
                new LevelDataFileLoader().LoadFromResources($"LevelData/Extra/{i}")
            )
            .ToList();

            // ボタン再生成
            Enumerable.Range(0, extraViews[LevelSelectViewType.ExtraDialogButtonParent].childCount)
            .Select(i=>extraViews[LevelSelectViewType.ExtraDialogButtonParent].childCount - i - 1)
            .Where(i=>i!=0) //Originalは消さない
            .ToList()
            .ForEach(i=>
                GameObject.Destroy(extraViews[LevelSelectViewType.ExtraDialogButtonParent].GetChild(i).gameObject)
            );

            extraLevelDatas
            .Select((value, index) => (value, index))
            .ToList()
            .ForEach(level=>
            {
                var button = GameObject.Instantiate(extraViews[LevelSelectViewType.ExtraDialogOriginalLevelButton]);
                button.transform.SetParent(extraViews[LevelSelectViewType.ExtraDialogButtonParent]);
                // SetParent keeps world space by default, so scale is reset to 1.
                button.transform.localScale = Vector3.one;
                var graphicViewModel = button.GetComponentInChildren<GraphicViewModel>(true);
                // Labels are one-based: index 0 shows 1.
                button.GetComponentInChildren<TextMeshProUGUI>(true).text = (level.index + 1).ToString();

                // Only true values of the click flag load the level.
                graphicViewModel.GetFlag(GraphicViewFlag.MouseClicked).Where(b=>b)
                                .Subscribe(_=>
                                {
                                    var sceneLoaderByLevelData    = new SceneLoaderByLevelData();
                                    sceneLoaderByLevelData.LoadScene(level.value, GameModeVOCreator.Create(GameMode.LevelEditChallenge), 0.5f);
                                }).AddTo(CurrentSceneObserver.Observer);
            });

            // The template is hidden only after cloning, so the clones made from it stay active.
            extraViews[LevelSelectViewType.ExtraDialogOriginalLevelButton].gameObject.SetActive(false);

            // open
            extraViews[LevelSelectViewType.ExtraDialogOpenButton].GetComponent<GraphicViewModel>().GetFlag(GraphicViewFlag.MouseClicked).Where(b=>b)
            .Subscribe(_=>
            {
                extraViews[LevelSelectViewType.ExtraDialog].GetComponent<FlaggableViewModel>().IsFlagged.Value = true;
            }).AddTo(CurrentSceneObserver.Observer);

            extraViews[LevelSelectViewType.ExtraDialogCloseButton].GetComponent<GraphicViewModel>().GetFlag(GraphicViewFlag.MouseClicked).Where(b=>b)
            .Subscribe(_=>
            {
                extraViews[LevelSelectViewType.ExtraDialog].GetComponent<FlaggableViewModel>().IsFlagged.Value = false;
            }).AddTo(CurrentSceneObserver.Observer);

        }
    }
}
