/*
 * Icon button with a separate hitbox; CreateButton instantiates the prefab through PrefabHolder
 * and sets its icon from the sprite list asset.
 */
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

public class IconButtonView : MonoBehaviour {
	public Graphic hitbox;
	public Image icon;

	public static IconButtonView CreateButton(SpriteType spriteType)
	{
		var iconButton = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate<IconButtonView>(MyPrefabType.IconButtonView);
		iconButton.icon.sprite = SingletonMonoBehaviour<ScriptableObjectHolder>.Instance.spriteListSO.spriteList[spriteType];

		return iconButton;
	}
}
