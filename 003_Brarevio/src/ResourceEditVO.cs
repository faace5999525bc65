/*
 * Three reactive integers holding editable blue, red and green resource amounts.
 */
using UniRx;

public class ResourceEditVO
{
    public IntReactiveProperty blueResource = new IntReactiveProperty();
    public IntReactiveProperty redResource = new IntReactiveProperty();
    public IntReactiveProperty greenResource = new IntReactiveProperty();
}
