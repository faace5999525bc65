/*
 * Plays a projectile's visual and sound effects. A launch plays the attached particle, if one is
 * set. A hit plays the model-attached particle and spawns a separate world particle at the current
 * position. That world particle is destroyed after 3 seconds, so it can outlive the projectile.
 * The hit sound plays unless it is SE.None.
 */
using UnityEngine;

public class ProjectileView : MonoBehaviour
{
    [SerializeField]
    private ParticleSystem launchParticle = default;
    [SerializeField]
    private ParticleSystem hitParticleWithModel = default;
    [SerializeField]
    private ParticleSystem hitParticleWorld = default;
    [SerializeField]
    private SE hitSE = default;
    public ColliderManager colliderManager;
    public BoxCollider colliderForObstacle;

    public void PlayLaunchAnimation()
    {
        if(launchParticle != null)
        {
            launchParticle.Play();
        }
    }

    public void PlayHitAnimation()
    {
        if (hitParticleWithModel != null)
        {
            hitParticleWithModel.Play();
        }
        if (hitParticleWorld != null)
        {
            var particle = Instantiate(hitParticleWorld, transform.position, Quaternion.identity);
            particle.Play();
            Destroy(particle.gameObject,3.0f);
        }
        if(hitSE != SE.None)
        {
            SingletonMonoBehaviour<SoundManager>.Instance.Play(hitSE);
        }
    }

}
