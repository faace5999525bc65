/*
 * Boxes a Vector3 in a class so several holders share one mutable value.
 */
using UnityEngine;
using UniRx;



#region 内部クラス
class Vector3Wrapper
{
	public Vector3 vector;
}
#endregion
