/*
 * Component that holds a GridLayoutGroup reference, set in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Brarevio.UI
{
	public class GridLayoutGroupExperiment:MonoBehaviour
	{
		public GridLayoutGroup grid;
		void Start()
		{

		}
	}
}
