/*
 * Drives the local workshop screen: saving the edited level under a name, listing saved levels,
 * deleting one, opening one in the editor and uploading one to Steam. Start builds every dialog
 * and wires every button, input field and dictionary observer; after that, all behaviour comes
 * from those subscriptions. currentName, savingName, the name input and the level editor
 * transferer's editName are kept equal, so any of them can be read as the selected level.
 * workshopItems is the shared list state: adding a level with a null view creates its view, and
 * removing a level destroys its view.
 */
using DG.Tweening;
using Brarevio.Example;
using Brarevio.Framework;
using Brarevio.LevelEdit;
using LapinerTools.Steam;
using LapinerTools.Steam.Data;
using LapinerTools.Steam.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Sirenix.OdinInspector;
using UniRx.Async;
using DalriVia.View;

namespace MelroBex.LocalWorkshop
{

    public class LocalWorkshopDataController : SerializedMonoBehaviour
    {
        #region SerializeFeilds
        /// <summary>
        /// Parent under which each level's view clone is placed.
        /// </summary>
        [SerializeField] private Transform itemViewsParent;
        /// <summary>
        /// Template view that every listed level is cloned from; Start hides it so only the clones
        /// show.
        /// </summary>
        [SerializeField] private WorkshopLevelItemView itemViewOriginal;
        public InputField nameInputView;
        /// <summary>
        /// Selected level name. The default "NoName" is rejected by the upload button, so a level
        /// must be named before upload.
        /// </summary>
        public ReactiveProperty<string> currentName = new ReactiveProperty<string>("NoName");
        string description = "";
        /// <summary>
        /// Name the save button writes under; an empty value sends the save press to the "enter a
        /// name" dialog instead.
        /// </summary>
        public ReactiveProperty<string> savingName = new ReactiveProperty<string>("");
        [SerializeField] private InputField descriptionInputView;
        [SerializeField] private DeprecatedGraphicViewModel saveButton;
        [SerializeField] private DeprecatedGraphicViewModel loadButton;
        [SerializeField] private DeprecatedGraphicViewModel deleteButton;
        [SerializeField] private DeprecatedGraphicViewModel uploadButton;
        /// <summary>
        /// Clicking a key graphic sets its paired view's IsShown to true.
        /// </summary>
        [SerializeField] Dictionary<GraphicViewModel, ShowableViewModel> toBeShownTogglePairs
            = new Dictionary<GraphicViewModel, ShowableViewModel>();
        /// <summary>
        /// Clicking a key graphic sets its paired view's IsShown to false.
        /// </summary>
        [SerializeField] Dictionary<GraphicViewModel, ShowableViewModel> toBeHiddenTogglePairs
            = new Dictionary<GraphicViewModel, ShowableViewModel>();
        #endregion

        /// <summary>
        /// Maps each listed level to its view. A null value means the view has not been created
        /// yet; the add observers at the end of Start replace it with a real view.
        /// </summary>
        ReactiveDictionary<WorkshopLevelItemVO, WorkshopLevelItemView> workshopItems
            = new ReactiveDictionary<WorkshopLevelItemVO, WorkshopLevelItemView>();

        /// <summary>
        /// Base folder for local levels, with a trailing slash; each level lives in a subfolder
        /// named after it.
        /// </summary>
        string BaseDir { get => MySteamUtil.GetDirectory(DataDirectory.Local) + "/"; }

        void Start()
        {
            itemViewOriginal.gameObject.SetActive(false);

            // ダイアログの初期化
            var okDialog = DialogCreateUseCase.Execute("Empty");
            ButtonCreateUseCase.Execute("OK", () => okDialog.dialogViewModel.IsShown.Value = false)
                .SetParent(okDialog.buttomParent.transform);

            var imageDialog = ImageDialogCreateUseCase.Execute("Image");
            ButtonCreateUseCase.Execute("OK", () => imageDialog.dialogViewModel.IsShown.Value = false)
                .SetParent(imageDialog.buttomParent.transform);
            // Image component in the image dialog that receives the freshly saved icon after each
            // save.
            var screenshotImage = imageDialog.GetComponentInChildren<GraphicViewModel>().GetComponent<Image>();

            var deleteDialog = DialogCreateUseCase.Execute("Empty");
            ButtonCreateUseCase.Execute("しょうきょ", () =>
            {
                // Deletes the folder first, then drops the matching list entries; each removal
                // fires the remove observer, which destroys that level's view.
                DeleteLocalWorkshopItemDirectoryUseCase.Execute(BaseDir, currentName.Value);
                workshopItems.Keys.Where(k => k.name == currentName.Value).ToList().ForEach(k => workshopItems.Remove(k));
                deleteDialog.dialogViewModel.IsShown.Value = false;

                okDialog.dialogViewModel.IsShown.Value = true;
                okDialog.texts[0].SetTextAndTranslationKey("しょうきょしました");
            }).SetParent(deleteDialog.buttomParent.transform);
            ButtonCreateUseCase.Execute("キャンセル", () => deleteDialog.dialogViewModel.IsShown.Value = false)
                .SetParent(deleteDialog.buttomParent.transform);

            var uploadProgressDialog = TwoTextDialogCreateUseCase.Execute("Progress");
            // This dialog only closes itself when the upload reaches 100% or fails, so it has no
            // buttons.
            GameObject.Destroy(uploadProgressDialog.buttomParent.gameObject); //ボタンは要らない

            var uploadDialog = DialogCreateUseCase.Execute("Upload");
            uploadDialog.texts[0].SetTextAndTranslationKey("Steamにアップロードしますか？");
            ButtonCreateUseCase.Execute("アップロード", () =>
            {
                uploadDialog.dialogViewModel.IsShown.Value = false;

                // Folder of the selected level, which is the one uploaded.
                string dir = BaseDir + "/" + currentName.Value;
                // The progress subscription below is tied to this object, and destroying it on
                // completion or failure stops the per-frame polling.
                GameObject observer = new GameObject("ProgressObserver");
                // Only errors are handled in this callback; success is detected by polling
                // progress below.
                WorkshopItemUpdate itemUpdate = UploadLocalWorkshopItemUseCase.Execute(dir, currentName.Value, description, r =>
                {
                    // A failed upload never reaches 100%, so it closes the dialog with Steam's
                    // message.
                    if (r.IsError)
                    {
                        GameObject.Destroy(observer);
                        uploadProgressDialog.dialogViewModel.IsShown.Value = false;
                        okDialog.texts[0].SetTextWithoutAutoLocalization(r.ErrorMessage);
                        okDialog.dialogViewModel.IsShown.Value = true;
                    }
                });

                //スチームにアップロード中のダイアログを表示(進捗付き)
                uploadProgressDialog.dialogViewModel.IsShown.Value = true;
                uploadProgressDialog.texts[0].SetTextAndTranslationKey($"アップロード ちゅう");

                bool isInitialized = false;
                // ObserveEveryValueChanged checks the upload progress every frame and emits only
                // when it changes. The subscription lives until observer is destroyed.
                SteamWorkshopMain.Instance.ObserveEveryValueChanged(x => x.GetUploadProgress(itemUpdate)).
                            Subscribe(p => {
                                // Completion is only accepted after a reading of 0 has been seen
                                // in this subscription. Without that, a first reading already at 1
                                // would close the dialog at once.
                                if(p == 0f)
                                {
                                    isInitialized = true;
                                }
                                // Progress is a 0 to 1 fraction, so for example 0.456 becomes 46
                                // and shows as "46%".
                                int percent = Mathf.RoundToInt(p * 100);
                                Debug.Log("Uploading: " + percent + "%");
                                // ここでProgressダイアログの表示を更新するよ

                                uploadProgressDialog.texts[1].SetTextWithoutAutoLocalization(percent + "%");
                                // At 1 or above, after the 0 reading, the polling object is
                                // destroyed and the progress dialog is swapped for the "finished"
                                // dialog.
                                if (1f <= p && isInitialized)
                                {
                                    // ProgressObserverを削除するよ
                                    GameObject.Destroy(observer);
                                    uploadProgressDialog.dialogViewModel.IsShown.Value = false;
                                    okDialog.texts[0].
                                        SetTextAndTranslationKey($"アップロードしゅうりょう");
                                    okDialog.dialogViewModel.IsShown.Value = true;
                                }
                            }).
                                AddTo(observer);

            }).SetParent(uploadDialog.buttomParent.transform);

            ButtonCreateUseCase.Execute("キャンセル", () => uploadDialog.dialogViewModel.IsShown.Value = false)
                .SetParent(uploadDialog.buttomParent.transform);

            // The level editor is the source and sink of the level data and of the transferer that
            // carries the edit name between scenes.
            var levelEditController = FindObjectOfType<LevelEditController>();

            // 表示されているときトグルをオンにするに登録された
            toBeShownTogglePairs.ToList().ForEach(kvp => 
            {
                kvp.Key.GetFlag(GraphicViewFlag.MouseClicked).Where(b => b)
                .Subscribe(_ => kvp.Value.IsShown.Value = true).AddTo(this);
            });

            // 表示されているときトグルをオフにするに登録された
            toBeHiddenTogglePairs.ToList().ForEach(kvp =>
            {
                kvp.Key.GetFlag(GraphicViewFlag.MouseClicked).Where(b => b)
                .Subscribe(_ => kvp.Value.IsShown.Value = false).AddTo(this);
            });

            // レベルエディタのトランスファーラーから編集名が渡された場合
            var transferer = levelEditController.GetTransferer();
            // When the editor provides a transferer, its name is cleaned of file-name characters
            // and becomes the starting name. An empty result keeps the defaults.
            if (transferer != null)
            {
                var n = MyUtility.RemoveInvalidFileNameChars(transferer.editName);
                if(0 < n.Length)
                {
                    savingName.Value = n;
                    nameInputView.text = n;
                    currentName.Value = n;
                    levelEditController.GetTransferer().editName = n;
                }
            }

            // カレントネームを監視してセーブ名を合わせる
            currentName.
                Where(n => 0 < n.Length).
                Subscribe(n =>
                {
                    // ReactiveProperty sends its current value on subscribe, so the starting name
                    // reaches savingName and the input field right away. Empty names are filtered
                    // out and never overwrite them.
                    savingName.Value = n;
                    nameInputView.text = n;
                    if(levelEditController.GetTransferer() != null)
                    {
                        levelEditController.GetTransferer().editName = n;
                    }
                }).AddTo(this);

            // NameInputの値変更を確認してセーブ名を自動更新
            nameInputView.OnValueChangedAsObservable().Subscribe(n =>
            {
                // Each edit is cleaned of characters invalid in file names. The cleaned text is
                // then copied to every name holder, so the folder used for save, delete and upload
                // always matches what the field shows.
                n = MyUtility.RemoveInvalidFileNameChars(n);
                savingName.Value = n;
                nameInputView.text = n;
                currentName.Value = n;
                if (levelEditController.GetTransferer() != null)
                {
                    levelEditController.GetTransferer().editName = n;
                }
            }).AddTo(this);

            // DescriptionInputの値変更を確認して説明を自動更新
            descriptionInputView.OnValueChangedAsObservable().Subscribe(v =>
            {
                // The description is cleaned with the same file-name filter as the name. It is
                // kept only in the field and sent with the upload.
                v = MyUtility.RemoveInvalidFileNameChars(v);
                description = v;
                descriptionInputView.text = v;
            }).AddTo(this);


            // セーブボタンが押されたら
            saveButton.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                Where(b => b).Where(_ => 0 < savingName.Value.Length)
                .Subscribe(async _ =>
                {
                    // カレントネームを更新して
                    currentName.Value = savingName.Value;
                    // The save press is split by savingName length across two subscriptions. This
                    // branch first saves an icon screenshot into the level folder and shows it.
                    // Only then does it write the level, which takes its own screenshot too.
                    var sprite = await TakeWorkshopItemScreenshotUseCase.Execute(BaseDir + currentName.Value, true);
                    screenshotImage.sprite =  sprite;
                    imageDialog.dialogViewModel.IsShown.Value = true;
                    imageDialog.texts[0].SetTextAndTranslationKey($"{currentName.Value}\nをセーブしました");
                    await SaveCurrentLevelDataVOUseCase.Execute(
                        levelEditController.GetLevelDataVO(), BaseDir, savingName.Value);
                }).AddTo(this);

            //セーブボタンが押されたがなまえが空だったら
            saveButton.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                Where(b => b).Where(_ => savingName.Value.Length == 0)
                .Subscribe(_ =>
                {
                    // ダイアログを表示
                    okDialog.texts[0].SetTextAndTranslationKey("なまえを にゅうりょくしてください");
                    // Handles the empty-name half of the same save press.
                    okDialog.dialogViewModel.IsShown.Value = true;
                }).AddTo(this);

            // ロードボタンが押されたらワークショップのアイテムをロードする
            loadButton.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                Where(b => b)
                .Subscribe(_ =>
                {
                    // Rebuilds the whole list from the folders on disk; see the add and remove
                    // observers below for how views follow.
                    UpdateWorkshopItemNodesUseCase.Execute(BaseDir, workshopItems);
                }).AddTo(this);

            // デリートボタンが押されたら
            deleteButton.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                Where(b => b)
                .Subscribe(_ =>
                {
                    // The question suffix is translated by hand and the name is put in front. The
                    // text is then set without auto localization, so the level name is not looked
                    // up as a key.
                    if(0 < currentName.Value.Length)
                    {
                        var str = "をしょうきょしますか？";
                        str = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.
                                     localizeTextListSO.FindTranslation(str, SingletonMonoBehaviour<OutGameSettingsVO>.Instance.languageReactiveProperty.Value);
                        str = currentName.Value + "\n" + str;
                        deleteDialog.texts[0].SetTextWithoutAutoLocalization(str);
                        deleteDialog.dialogViewModel.IsShown.Value = true;
                    }
                    else
                    {
                        okDialog.texts[0].SetTextAndTranslationKey("なまえを にゅうりょくしてください");
                        okDialog.dialogViewModel.IsShown.Value = true;
                    }
                }).AddTo(this);

            // アップロードボタンが押されたら
            uploadButton.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                Where(b => b).
                Subscribe(_ =>
                {
                    // Errors are gathered for the selected folder, then the checks run in order: a
                    // missing or default name first, then any errors, each joined onto its own
                    // line, and only then the confirm dialog.
                    string currentDir = BaseDir + "/" + currentName.Value;
                    List<string> errors = FindErrorsOnUploadWorkshopItemUseCase.Execute(currentDir);
                    // An empty name and the default "NoName" both count as unnamed.
                    if(currentName.Value.Length == 0 || currentName.Value == "NoName")
                    {
                        okDialog.texts[0].SetTextAndTranslationKey("なまえを にゅうりょくしてください");
                        okDialog.dialogViewModel.IsShown.Value = true;
                    }
                    else if(0 < errors.Count)
                    {
                        // 不備があれば
                        // ダイアログでそれを表示。
                        okDialog.texts[0].SetTextAndTranslationKey(string.Join("\n", errors));
                        okDialog.dialogViewModel.IsShown.Value = true;
                    }
                    else
                    {
                        // 不備がなければ
                        // アップロードしますかダイアログを表示。
                        uploadDialog.dialogViewModel.IsShown.Value = true;
                    }
                }).AddTo(this);

            // ワークショップアイテムのディクショナリにキーバリューが追加されたら
            // かつそのバリューがnullだったら
            workshopItems.ObserveAdd().
                Where(kvp => kvp.Value == null).
                Subscribe(kvp =>
            {
                // Builds the view for a null entry, then swaps the entry. The Remove fires the
                // remove observer with a null value, which its filter ignores. The Add fires the
                // non-null add observer, which wires the click.
                WorkshopLevelItemView view = InstantiateWorkshopItemViewUseCase
                .InstantiateView(kvp.Key, itemViewOriginal, itemViewsParent, BaseDir);
                workshopItems.Remove(kvp.Key);
                workshopItems.Add(kvp.Key, view);
            }).AddTo(this);

            // ワークショップアイテムのディクショナリにキーバリューが追加されたら
            // かつそのバリューがnullじゃなかったら
            workshopItems.ObserveAdd().
                Where(kvp => kvp.Value != null).
                Subscribe(kvp =>
            {
                // ワークショップアイテムが押されたら
                kvp.Value.graphicViewModel.GetFlagOrInitialize(GraphicViewState.MouseDowned).
                    Where(b => b).
                    Subscribe(_ =>
                    {
                        // Clicking a listed level selects it and forces editor mode. It then loads
                        // that level's scene with a transferer whose editName is the selected
                        // name; Start reads that field from the editor's transferer.
                        currentName.Value = kvp.Key.name;
                        var levelData = kvp.Key.levelData;
                        levelData.gameMode = GameMode.LevelEditor;
                        var gameModeVO = GameModeVOCreator.Create(levelData.gameMode, 0);
                        // カレントネームのワークショップアイテムをゲームシーンで開く
                        var transferer = new LevelEditTransferer
                        {
                            gameMode = gameModeVO.GetGameMode(),
                            editName = currentName.Value,
                        };
                        // The click subscription is tied to the view, so it ends when the view is
                        // destroyed.
                        new SceneLoaderByLevelData().LoadScene(levelData, gameModeVO, 0.5f, transferer);
                    }).AddTo(kvp.Value);
            }).AddTo(this);

            // ワークショップアイテムのディクショナリからキーバリューがなくなったら
            workshopItems.ObserveRemove().
                Where(kvp => kvp.Value != null).
                Subscribe(kvp =>
                {
                    // Destroying the view also disposes the click subscription attached to it.
                    GameObject.Destroy(kvp.Value.gameObject);
                }).AddTo(this);
        }

    }
}
