/*
 * Maps each enum value to the transform of the EnumComponent that carries it. The search covers
 * the parent and all of its descendants, including inactive ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Brarevio.Framework
{
    public class GetEnumComponentUseCase<T> where T : Enum
    {
        public Dictionary<T, Transform> Execute(Transform parent)
        {
            var extraViews = new Dictionary<T, Transform>();

            parent.GetComponentsInChildren<EnumComponent<T>>(true).ToList().ForEach(e =>
            {
                // The first component found for a value wins. Any later component with the same
                // value is logged as an error and left out of the map.
                if (extraViews.ContainsKey(e.enumValue))
                {
                    Debug.LogError("MultipleRegister: " + e.enumValue + ", " + e.name);
                    return;
                }

                extraViews[e.enumValue] = e.transform;
            });

            return extraViews;
        }
    }
}
