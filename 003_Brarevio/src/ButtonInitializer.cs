/*
 * Holds inspector references to six DeprecatedGraphicButtonView buttons used for level editing.
 * Start is empty, so this component only stores those references.
 */
using UnityEngine;

public class ButtonInitializer : MonoBehaviour, ILevelEditView{

	[SerializeField]
	private DeprecatedGraphicButtonView grassTileButton;
	[SerializeField]
	private DeprecatedGraphicButtonView sandTileButton;
	[SerializeField]
	private DeprecatedGraphicButtonView stoneTileButton;
	[SerializeField]
	private DeprecatedGraphicButtonView treeButton;
	[SerializeField]
	private DeprecatedGraphicButtonView grassButton;
	[SerializeField]
	private DeprecatedGraphicButtonView kiritanButton;

	void Start () {
	
	}

}
