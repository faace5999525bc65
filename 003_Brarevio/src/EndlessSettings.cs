/*
 * Inspector-set endless health gain values, defaulting to 1.15 and 3000.
 */
using UnityEngine;

public class EndlessSettings : MonoBehaviour
{
    public float hpGainRate = 1.15f;
    public int hpGainValue = 3000;
}
