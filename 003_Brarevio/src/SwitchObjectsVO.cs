/*
 * Shows one GameObject per enum value at a time. SwitchObject publishes the chosen value, hides
 * every mapped object, then shows the chosen one if it is mapped; otherwise all stay hidden.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class SwitchObjectsVO<T> : IVO where T : Enum
{
    public Dictionary<T, GameObject> objects = new Dictionary<T, GameObject>();
    public ReactiveProperty<T> reactiveProperty = new ReactiveProperty<T>();

    public void SwitchObject(T type)
    {
        reactiveProperty.Value = type;

        foreach (var obj in objects)
        {
            obj.Value.SetActive(false);
        }

        if (objects.ContainsKey(type))
        {
            objects[type].SetActive(true);
        }
    }
}
