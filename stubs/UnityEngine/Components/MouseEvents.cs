// Part of the Unity stand-in, written for this project: the mouse messages Unity sends each frame before Update. A ray
// from the main camera through Input.mousePosition finds the collider under the pointer. Its object gets OnMouseDown
// when the left button goes down over it, and OnMouseEnter, OnMouseOver and OnMouseExit as the pointer enters, stays
// on and leaves it.
namespace UnityEngine
{
    internal static class MouseEvents
    {
        static GameObject lastHit;

        internal static void Send()
        {
            var camera = Camera.main;
            GameObject hit = null;
            if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out var info)) hit = info.collider.gameObject;
            if (hit != null && Input.GetMouseButtonDown(0)) Message(hit, "OnMouseDown");
            if (hit != lastHit)
            {
                if (lastHit != null) Message(lastHit, "OnMouseExit");
                if (hit != null) Message(hit, "OnMouseEnter");
                lastHit = hit;
            }
            if (hit != null) Message(hit, "OnMouseOver");
        }

        static void Message(GameObject target, string name) => target.SendMessage(name, null, SendMessageOptions.DontRequireReceiver);
    }
}
