/*
 * A scene singleton of helpers. It keeps inspector-set colours for ranks, buttons and resources.
 * It converts between UnitType and EditableTerrainType by matching enum member names. It finds the
 * grid position next to the block under the mouse. It also cleans file names, loads sprites from
 * image files on disk, and saves centred screenshots as PNG.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Linq;

using System.IO;

public class MyUtility : SingletonMonoBehaviour<MyUtility>{

	/// <summary>
	/// Indexed by a LevelRank's integer value, so it needs one colour per rank, in enum order.
	/// </summary>
	[SerializeField]
	private List<Color> rankColors;

	[SerializeField]
	private Color buttonActiveColor;
	[SerializeField]
	private Color buttonComfirmColor;

	[SerializeField]
	private Color blueResourceColor;
	[SerializeField]
	private Color redResourceColor;
	[SerializeField]
	private Color greenResourceColor;

	void Awake(){
		base.Awake();
	}

	public Color GetRankColor(LevelRank rank) {
		// A rank value past the end of the list throws ArgumentOutOfRangeException.
		return rankColors[(int) rank];
	}

	public static string GetRankString(LevelRank rank) {
		// NotYet shows as a dash; every other rank shows its enum name.
		switch (rank)
		{
		case LevelRank.NotYet:
			return "-";
		case LevelRank.D:
		case LevelRank.C:
		case LevelRank.B:
			return rank.ToString ();
		default:
			return rank.ToString ();
		}
	}

	public Color GetButtonActiveColor(){
		return buttonActiveColor;
	}
	public Color GetButtonConfirmColor(){
		return buttonComfirmColor;
	}

	/// <summary>
	/// Returns the UnitType whose name equals the terrain type's name. For example,
	/// EditableTerrainType.BlueKiritan gives UnitType.BlueKiritan. With no match it falls back to
	/// BlueKiritan, so use IsUnitEditableTerrainType to tell a real match from the fallback.
	/// </summary>
	public static UnitType ParseEditableTerrainUnitTypeToUnitType(EditableTerrainType editableTerrainType){
		List<UnitType> result = ((UnitType[]) System.Enum.GetValues(typeof(UnitType))).ToList ().Where((UnitType t) => t.ToString() == editableTerrainType.ToString()).ToList();
		if (0 < result.Count) {
			return result [0];
		}
		return UnitType.BlueKiritan;
	}
	/// <summary>
	/// Reverse of ParseEditableTerrainUnitTypeToUnitType, matching by name in the same way. Any
	/// unit with no same-named terrain value also yields BlueKiritan.
	/// </summary>
	public static EditableTerrainType ParseUnitTypeToEditableTerrainUnitType(UnitType unitType){
		List<EditableTerrainType> result = ((EditableTerrainType[]) System.Enum.GetValues(typeof(EditableTerrainType))).ToList ().Where((EditableTerrainType t) => t.ToString() == unitType.ToString()).ToList();
		if (0 < result.Count) {
			return result [0];
		}
		return EditableTerrainType.BlueKiritan;
	}

	/// <summary>
	/// True exactly when some UnitType has the same member name as type.
	/// </summary>
	public static bool IsUnitEditableTerrainType(EditableTerrainType type){
		List<UnitType> result = ((UnitType[]) System.Enum.GetValues(typeof(UnitType))).ToList ().Where((UnitType t) => t.ToString() == type.ToString()).ToList();
		return 0 < result.Count;
	}

	public static bool IsUnitOption(EditableTerrainType type){
		// Only these two values count as unit options.
		return type == EditableTerrainType.GreenKiritanOption || type == EditableTerrainType.RedZunkoOption;
	}

	/// <summary>
	/// Groups the nine coloured unit types by colour. Any other type gets the blue colour.
	/// </summary>
	public Color GetResourceColor(UnitType unitType){
		switch (unitType) {
		case UnitType.BlueKiritan:
		case UnitType.BlueZunko:
		case UnitType.BlueItako:
			return blueResourceColor;
		case UnitType.RedKiritan:
		case UnitType.RedZunko:
		case UnitType.RedItako:
			return redResourceColor;
		case UnitType.GreenKiritan:
		case UnitType.GreenZunko:
		case UnitType.GreenItako:
			return greenResourceColor;
		}
		return blueResourceColor;

	}

	/// <summary>
	/// distance is half of the passed collider's x size. The mouse ray's hit is compared with the
	/// hit object's centre to pick a face, and the result steps one unit from the hit object's root
	/// toward it. Example: width 1 gives distance 0.5. A hit at x 2.5 on an object at x 3 gives 3 −
	/// 2.5 − 0.5 = 0, so Vector3.left is added. With no hit, Vector3.zero is returned.
	/// </summary>
	public static Vector3 GetOveredPosition(Collider collider){
		var distance = collider.bounds.size.x / 2;
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		Vector3 ret = Vector3.zero;
		if (Physics.Raycast(ray, out hit, Mathf.Infinity)) {
			var pos = hit.point;
			var hitX = pos.x;
			var hitZ = pos.z;
			var x = hit.collider.transform.position.x;
			var z = hit.collider.transform.position.z;
			ret = hit.collider.transform.root.position;
			// A side counts when the hit lies on its face plane, within float error; other hits
			// fall through to the top case.
			if (Mathf.Abs(x - hitX - distance) < 0.001f) {
				ret += Vector3.left;
			} else if (Mathf.Abs(x - hitX + distance) < 0.001f) {
				ret += Vector3.right;
			} else if (Mathf.Abs(z - hitZ - distance) < 0.001f) {
				ret += Vector3.back;
			} else if (Mathf.Abs(z - hitZ + distance) < 0.001f) {
				ret += Vector3.forward;
			} else {
				// Top face: the result is raised by the hit collider's height.
				ret += (Vector3.up * hit.collider.bounds.size.y);
			}
		} 
		return ret;
	}

	/// <summary>
	/// Strips every character that Path.GetInvalidFileNameChars reports. For example, "a/b" becomes
	/// "ab".
	/// </summary>
	public static string RemoveInvalidFileNameChars(string s) {
		string output = s;
		foreach (char invalidFileNameChar in Path.GetInvalidFileNameChars()) {
			output = output.Replace (invalidFileNameChar.ToString (), "");
		}
		return output;
	}

	/// <summary>
	/// Returns null when the file does not exist.
	/// </summary>
	public static Sprite SpriteFromFile(string path){
		Sprite ret = null;
		Texture2D texture2d = Texture2DFromFile(path);
		if (texture2d) {
			ret = SpriteFromTexture2D(texture2d);
		}
		texture2d = null;
		return ret;
	}

	static Sprite SpriteFromTexture2D(Texture2D texture){
		Sprite ret = null;
		if (texture) {
			// A zero pivot puts the sprite's origin at its bottom-left corner.
			ret = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
		}
		return ret;
	}

	static Texture2D Texture2DFromFile(string path){
		Texture2D ret = null;
		// Reads the whole file into memory before closing the reader and the stream.
		if (System.IO.File.Exists(path)) {
			FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
			BinaryReader binaryReader = new BinaryReader(fileStream);
			var bytes = binaryReader.ReadBytes((int) binaryReader.BaseStream.Length);
			binaryReader.Close();
			fileStream.Dispose();
			if (bytes != null) {
				// Reads bytes 16–19 and 20–23 as big-endian integers for width and height. For
				// example, 00 00 01 00 gives ((0·256+0)·256+1)·256+0 = 256. A file shorter than 24
				// bytes throws here.
				int ptr = 16;
				int width = 0;
				for (int i = 0; i < 4; i++) {
					width = width * 256 + bytes [ptr++];
				}
				int height = 0;
				for (int i = 0; i < 4; i++) {
					height = height * 256 + bytes [ptr++];
				}
				ret = new Texture2D(width, height);
				ret.LoadImage(bytes);
			}
			bytes = null;
		}
		return ret;
	}

	/// <summary>
	/// Asks ScreenshotHelper.iCapture for a region of the given size at the screen centre. In its
	/// callback the texture is saved as PNG at fullPath and the saved path is logged, then action
	/// runs, so action follows the save.
	/// </summary>
	public static void TakeScreenshot(
	string fullPath, Vector2 size, System.Action action){
		ScreenshotHelper.iCapture(new Vector2(Screen.width / 2, Screen.height / 2),
			size, delegate(Texture2D tex)
		    {
				var filePathName = new FilePathName();
				string path = filePathName.SaveTextureAs(tex, FilePathName.SaveFormat.PNG, fullPath);
				Debug.Log("Result - Texture resolution: " + tex.width + " x " + tex.height + "\nSaved at: " + path);
				action();
				return;
			});
    }
}
