/*
 * Holds the current tutorial step as a reactive property starting at None.
 */
using UniRx;

public class TutorialVO
{
    public ReactiveProperty<TutorialState> state = new ReactiveProperty<TutorialState>(TutorialState.None);
}
