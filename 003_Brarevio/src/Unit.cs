/*
 * Component for a placed unit. It holds the unit's type, resource kind, white cost and collider
 * references, and caches its EditableTerrainView and LevelFailureAnimation in Awake. The
 * RequireComponent attributes add both components to this object.
 */
using UnityEngine;

[RequireComponent		                    (typeof(EditableTerrainView))]
[RequireComponent									  (typeof(LevelFailureAnimation))]
public class Unit : MonoBehaviour{
	public UnitType unitType;
	[SerializeField]
	private ResourceType resourceType;
	[SerializeField]
	private int whiteCost = 0;

	public EditableTerrainView TerrainView { get; private set; }

	private bool isFromWhiteResource = false;

	public UnitBaseView baseView;
	public Collider hitbox;
	public Collider enemyFinderHitbox;

	[HideInInspector]
	public LevelFailureAnimation levelFailureAnimation;

	void Awake(){
		this.TerrainView = GetComponent<EditableTerrainView> ();
		// GetComponentInChildren checks this GameObject before its children, so it can return the
		// component this object is required to have.
		this.levelFailureAnimation = GetComponentInChildren<LevelFailureAnimation>();
	}


	public ResourceType GetResourceType(){
		return this.resourceType;
	}

	public int GetWhiteCost(){
		return this.whiteCost;
	}


	/// <summary>
	/// Toggles only enemyFinderHitbox. The main hitbox is left as it is.
	/// </summary>
	public void SetNotInteractiveHitBoxesActive(bool value){
		enemyFinderHitbox?.gameObject.SetActive(value);
	}

}
