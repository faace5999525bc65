/*
 * Goal checkpoint that shows its remaining health as a stack of models, plays a damage particle
 * and shakes the main camera. SpawnModels builds one model per health point, once only.
 * UpdateModels then hides every model whose index is at or above the current health, so health 3
 * out of 5 shows models 0 to 2.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UniRx.Async;
using UnityEngine;

public class GoalView : CheckPoint
{
  private List<GameObject> indicaters = new List<GameObject>();
  private Vector3 offset = new Vector3(0f, -0.5f, 0f);
  private Vector3 distance = new Vector3(0f, 0.5f, 0f);

  public void SpawnModels(int health, bool isShortAnimation = false)
  {
    // すでにspawn済みならreturn;
    if (0 < indicaters.Count)
    {
      return;
    }
    indicaters.ForEach((i) => Destroy(i));
    indicaters = new List<GameObject>();
    SingletonMonoBehaviour<SoundManager>.Instance.Play(SE.ZundaMochi, 2.1f);
    for (int i = 0; i < health; i++)
    {
      GameObject model = null;
      // Short animation uses the ZundaMochi prefab, otherwise ZundaMochiStable.
      if (isShortAnimation)
      {
        // Each model sits 0.5 units above the previous one, starting 0.5 below the goal: for i = 2
        // that is 0.5 above the goal.
        model = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(LevelObjectType.ZundaMochi, transform.position + offset +(float) i * distance, Quaternion.identity);
      } else {
        model = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(LevelObjectType.ZundaMochiStable, transform.position + offset +(float) i * distance, Quaternion.identity);
      }
      indicaters.Add(model);
      model.transform.SetParent(transform);
    }
  }

  public void UpdateModels(int health)
  {
    // A health above the model count shows every model, and zero or less hides them all.
    for (int i = 0; i < indicaters.Count; i++)
    {
      indicaters[i].SetActive(i < health);
    }
  }

  public void PlayDamagedParticle()
  {
    var particle = SingletonMonoBehaviour<PrefabHolder>.Instance.Instantiate(ParticleSystemType.GoalDamaged, transform.position + offset, Quaternion.identity);
    particle.Play();
    Destroy(particle.gameObject, 3f);
  }

  public void TweenCamera()
  {
    // Completing any earlier shake first lets the captured localPosition be the camera's resting
    // position.
    Camera.main.transform.DOKill(true);
    Vector3 localPosition = Camera.main.transform.localPosition;
    Camera.main.transform.DOShakePosition(0.5f, 0.75f, 20, 90, false, true)
      .SetEase(Ease.OutSine)
      .OnComplete(() =>
      {
        Camera.main.transform.localPosition = localPosition;
      });
  }
}
