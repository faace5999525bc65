/*
 * Per-enemy inspector data: type, delay, and initial and modified health values.
 */
using UnityEngine;

public class EnemyInformationView: MonoBehaviour {
    public EnemyType type;
    public int delay;
    public int initialHealth = 1;
    public int modifiedHealth = -1;
}
