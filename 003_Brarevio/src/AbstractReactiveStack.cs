/*
 * Stack operations over a ReactiveCollection that the subclass supplies, so each push and pop
 * raises collection change events. The last element is the top, and Pop on an empty collection
 * returns default(T) instead of throwing.
 */
using UniRx;

public abstract class AbstractReactiveStack<T>
{
    public T Push(T target)
    {
        GetReactiveCollection().Add(target);
        return target;
    }

    public T Pop()
    {
        if(0 < GetReactiveCollection().Count)
        {
            var t = GetReactiveCollection()[GetReactiveCollection().Count - 1];
            GetReactiveCollection().RemoveAt(GetReactiveCollection().Count - 1);
            return t;
        }

        return default(T);
    }

    public T Deregister(T target)
    {
        GetReactiveCollection().Remove(target);
        return target;
    }


    public void DeregisterAll()
    {
        var c = GetReactiveCollection().Count;
        for(var _ = 0; _ < c; ++_)
        {
            // Removes from the front once per element counted beforehand, raising one remove event
            // each time.
            GetReactiveCollection().RemoveAt(0);
        }
    }

    public abstract ReactiveCollection<T> GetReactiveCollection();
}
