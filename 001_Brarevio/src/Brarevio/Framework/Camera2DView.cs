/*
 * Two empty MonoBehaviour types, with no fields, methods or behaviour of their own.
 */
using UnityEngine;

namespace Brarevio.Framework
{
    public class Camera2DView : MonoBehaviour
    {
    }
    
    public class Camera3DView : MonoBehaviour
    {
    }
}
