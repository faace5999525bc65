/*
 * Carries one unit's combat parameters together with the reactive state its views observe. The
 * typed constructor copies the scalar parameters from the master-data entry for that unit type.
 * Equipment, enhancement and all reactive members keep their initializers, so each instance owns
 * separate streams and starts with look-at enabled.
 */
using System.Collections.Generic;
using UniRx;

public class UEUnitVO: IObservableVO
{
    public UnitType UnitType { get; private set; }
    public int attackDamage;
    public int attackCooldown;
    public MoveEffectType moveEffectType;
    public AttackEffectType attackEffectType;
    public EnemyFindType enemyFindType;
    public EnemySearchType enemySearchType;
    public float attackRange;
    public List<UnitEquipmentType> regularEquipment = new List<UnitEquipmentType>();
    public List<UnitEquipmentType> specialEquipment = new List<UnitEquipmentType>();
    public UnitEnhancementType enhancement;

    public ReactiveProperty<UEUnitState> notifiedState = new ReactiveProperty<UEUnitState>();
    public IntReactiveProperty attackCooldownCount = new IntReactiveProperty();
    public Subject<GameState> gameStateSubject = new Subject<GameState>();
    public List<EnemyPresenter> targetEnemies = new List<EnemyPresenter>();
    public BoolReactiveProperty isLookAtEnemy = new BoolReactiveProperty(true);
    
    /// <summary>
    /// This form leaves every parameter at its default and UnitType unset.
    /// </summary>
    public UEUnitVO(){}

    //MasterDataからパラメータを受け取る
    public UEUnitVO(UnitType unitType)
    {
        UnitType = unitType;

        UEUnitVO data = MasterData.initialUnitVOs[unitType];
        attackDamage = data.attackDamage;
        attackCooldown = data.attackCooldown;
        moveEffectType = data.moveEffectType;
        attackEffectType = data.attackEffectType;
        enemyFindType = data.enemyFindType;
        enemySearchType = data.enemySearchType;
        attackRange = data.attackRange;
    }
}
