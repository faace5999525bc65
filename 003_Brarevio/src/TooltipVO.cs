/*
 * Reactive tooltip text, starting empty, which SetText replaces.
 */
using UniRx;
using UnityEngine;

public class TooltipVO : IVO
{
    public StringReactiveProperty textReactiveProperty = new StringReactiveProperty("");

    public void SetText(string text)
    {
        textReactiveProperty.Value = text;
    }
}
