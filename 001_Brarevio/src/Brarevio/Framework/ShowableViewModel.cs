using UnityEngine;

namespace Brarevio.Framework
{
    /// <summary>
    /// The framework's showable view model: reactive visibility plus the pose to return to. DalriVia's
    /// DeprecatedShowableViewModel holds the behaviour.
    /// </summary>
    public class ShowableViewModel : DalriVia.View.DeprecatedShowableViewModel, IShowable
    {
    }
}
