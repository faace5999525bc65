/*
 * Holds the state of a running level: game mode, camera, resources, units, enemies, projectiles,
 * time scale, tutorial, menu, tips and BGM. Every property has an initializer, so the repository
 * can be used before Initialize. Initialize builds a fresh instance of each again, which resets
 * the level between plays. Code that subscribed to a ReactiveProperty or ReactiveCollection before
 * that call keeps the old instance and sees no later changes.
 */
using UnityEngine;
using UniRx;

public class LevelRepository : BaseRepository, ILevelRepository
{
	/// <summary>
	/// Defaults to challenge mode. Since the setter is public, callers can replace it after
	/// Initialize, for example with an endless or extra mode.
	/// </summary>
	public GameModeVO GameModeVO { get; set; } = new ChallengeModeVO();
	public UnitCursorVO UnitCursorVO { get; private set; } = new UnitCursorVO();
	public CameraVO CameraVO { get; private set; } = new CameraVO();
	public ResourcesVO ResourcesVO { get; private set; } = new ResourcesVO();
	public UnitSelecterVO UnitSelectorVO { get; set; } = new UnitSelecterVO();
	public TimeScaleVO TimeScaleVO { get; private set; } = new TimeScaleVO();
	public FrameUpdaterVO FrameUpdaterVO { get; private set; } = new FrameUpdaterVO();
	public GameStateVO GameStateVO { get; private set; } = new GameStateVO();
	public LevelDataVO LevelDataVO { get; private set; } = new LevelDataVO();
	public EnemyIconsVO EnemyIconsVO { get; private set; } = new EnemyIconsVO();
	public CommandStackVO CommandStackVO { get; private set; } = new CommandStackVO();
	public UnitsVO UnitsVO { get; private set; } = new UnitsVO();
	public TerrainViewsVO TerrainViewsVO { get; private set; } = new TerrainViewsVO();
	public EnemiesVO EnemiesVO { get; private set; } = new EnemiesVO();
	public ProjectilesVO ProjectilesVO { get; private set; } = new ProjectilesVO();
	public MousePointerVO MousePointerVO { get; private set; } = new MousePointerVO();
	public LevelEditTransferer LevelEditTransferer { get; set; } = new LevelEditTransferer();
	public ReactiveCollection<UEUnitVO> UEUnitVOs { get; set; } = new ReactiveCollection<UEUnitVO>();
	public TutorialVO TutorialVO { get; set; } = new TutorialVO();
	/// <summary>
	/// The menu starts at None, both here and after Initialize.
	/// </summary>
	public ReactiveProperty<LevelUIMenu> CurrentMenuType { get; set; } = new ReactiveProperty<LevelUIMenu>(LevelUIMenu.None);
	public IntReactiveProperty CurrentTipsNumber { get; set; } = new IntReactiveProperty();
	public ReactiveProperty<BGM> currentBGM { get; set; } = new ReactiveProperty<BGM>();

	public void Initialize()
	{
		GameModeVO = new ChallengeModeVO();
		UnitCursorVO = new UnitCursorVO();
		// Unlike the initializer above, Initialize creates the camera with input stopped. Camera
		// input is therefore off after a reset until something turns it back on.
		CameraVO = new CameraVO() { isStopInput = true };
		ResourcesVO = new ResourcesVO();
		UnitSelectorVO = new UnitSelecterVO();
		TimeScaleVO = new TimeScaleVO();
		FrameUpdaterVO = new FrameUpdaterVO();
		GameStateVO = new GameStateVO();
		LevelDataVO = new LevelDataVO();
		EnemyIconsVO = new EnemyIconsVO();
		CommandStackVO = new CommandStackVO();
		UnitsVO = new UnitsVO();
		TerrainViewsVO = new TerrainViewsVO();
		EnemiesVO = new EnemiesVO();
		ProjectilesVO = new ProjectilesVO();
		MousePointerVO = new MousePointerVO();
		LevelEditTransferer = new LevelEditTransferer();
		UEUnitVOs = new ReactiveCollection<UEUnitVO>();
		TutorialVO = new TutorialVO();
		CurrentMenuType = new ReactiveProperty<LevelUIMenu>(LevelUIMenu.None);
		CurrentTipsNumber = new IntReactiveProperty();
		currentBGM = new ReactiveProperty<BGM>();
	}
	
}
