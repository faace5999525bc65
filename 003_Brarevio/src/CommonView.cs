/*
 * Declares a MonoBehaviour that implements IView and has no members.
 */
using UnityEngine;

public class CommonView : MonoBehaviour, IView {

}
