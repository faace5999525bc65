/*
 * Abstract base for views that bind to a value object. The static helper hands one VO to every
 * active ObserveVOView under a parent, including the parent itself.
 */
using System.Linq;
using DalriVia.View;
using Sirenix.OdinInspector;
using UniRx;
using UnityEngine;

public abstract class ObserveVOView : SerializedMonoBehaviour
{
	public abstract void ObserveVO(IObservableVO vo);

	public static void ObserveVOInChildren(GameObject parent, IObservableVO vo)
	{
		parent.GetComponentsInChildren<ObserveVOView>().ToList().ForEach(delegate (ObserveVOView view)
		{
			view.ObserveVO(vo);
		});
	}
}
