/*
 * A singleton MonoBehaviour that builds the common, level, level edit and level select
 * repositories in Awake and exposes them to the rest of the game. The GameDataManager set on this
 * component is passed into the common repository.
 */
using UnityEngine;
using UniRx;

public class RepositoryHolder : SingletonMonoBehaviour<RepositoryHolder>
{

	public GameDataManager gameDataManager;
	
	public ICommonRepository CommonRepository { get; private set; }
	public ILevelRepository LevelRepository { get; private set; }
	public ILevelEditRepository LevelEditRepository { get; private set; }
	public LevelSelectRepository LevelSelectRepository { get; private set; }

	private void Awake()
	{
		base.Awake();

		CommonRepository = new CommonRepository();
		// Must come right after construction, since the common repository gets the manager only
		// from this serialized field.
		CommonRepository.GameDataManager = gameDataManager;
		
		LevelRepository = new LevelRepository();
		LevelRepository.Initialize();

		LevelEditRepository = new LevelEditRepository();
		LevelEditRepository.Initialize();

		// No Initialize call is made here; the level select repository relies on its field
		// initializers.
		LevelSelectRepository = new LevelSelectRepository();
	}

	public void Initialize()
	{
		// Runs Awake again, including base.Awake, so every repository is replaced by a new
		// instance and earlier references stop being updated.
		Awake();
	}

}
