/*
 * Lists the mouse states a graphic view can be in, from hover to second confirm click.
 */
using UniRx;
using UniRx.Async;
using UnityEngine;

namespace DalriVia.View
{
    public enum GraphicViewState
    {
        MouseOvered,
        MouseClicked,
        MouseDowned,
        MouseFirstConfirmClicked,
        MouseSecondConfirmClicked
    }
}
