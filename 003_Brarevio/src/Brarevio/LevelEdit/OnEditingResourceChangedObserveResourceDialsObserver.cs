/*
 * Binds the resource dials to the wave resource being edited. On each new selection, it rebuilds
 * one bound property per resource type, leaving out White. Turning a dial writes the value into
 * the edited resource. Each dial shows the running total across waves, not the value for this wave
 * alone.
 */
using DalriVia.View;
using UniRx;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Brarevio.LevelEdit
{
    class OnEditingResourceChangedObserveResourceDialsObserver
    {
        internal static void Observe(ReactiveProperty<WaveResourceVO> editingResourceVO,
            Dictionary<ResourceType, DialsView> resourceDials, LevelDataVO levelDataVO)
        {
            // innerObserver owns the per-selection bindings and is destroyed and replaced whenever
            // another resource is selected.
            GameObject observer = new GameObject("Observer"), innerObserver = new GameObject("Observer");
            editingResourceVO
                .Where(r => r != null)
                .Subscribe(r =>
                {
                    Object.Destroy(innerObserver);
                    innerObserver = new GameObject("Observer");
                    System.Enum.GetValues(typeof(ResourceType))
                    .Cast<ResourceType>()
                    .Where(t => t != ResourceType.White)
                    .ToList()
                    .ForEach(t =>
                    {
                        var dials = resourceDials[t];
                        int initialSum = GetSum(t, levelDataVO.waveNumber.Value, levelDataVO);
                        dials.SetNumber(initialSum);

                        // The property starts from the edited resource's own amount, and the dial
                        // edits that amount.
                        IntReactiveProperty property = new IntReactiveProperty(r.GetResource(t));
                        dials.ObserveIntReactiveProperty(property, innerObserver, 0);
                        property
                            .Subscribe(num =>
                            {
                                // The new amount is written back first, so the total read next
                                // already includes it.
                                r.SetResource(t, num);

                                int sum = GetSum(t, levelDataVO.waveNumber.Value, levelDataVO);
                                dials.SetNumber(sum);
                            })
                            .AddTo(innerObserver);
                    });
                }).AddTo(observer);
        }

        /// <summary>
        /// Sums a type over waves 0 through the level's current wave number, inclusive. For
        /// example, wave number 2 adds up the first three waves.
        /// </summary>
        static int GetSum(ResourceType type, int waveNumber, LevelDataVO levelDataVO)
        {
            return levelDataVO.OriginalWaves.Take(levelDataVO.waveNumber.Value + 1)
                .Select(w => w.WaveResourceVO.GetResource(type)).Sum();
        }
    }
}
