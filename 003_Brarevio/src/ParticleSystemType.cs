/// <summary>
/// Particle system kinds for enemy spawns, paths, enemy deaths, spawners and goal damage.
/// </summary>
public enum ParticleSystemType {
    EnemySpawnSmoke,
    PathParticle,
    EnemyDestroy,
    EnemySpawner,
    GoalDamaged,
}
