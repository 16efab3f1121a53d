using UnityEngine;

namespace Game.Scripts
{
	public static class UnityUtils
	{
		/// <summary>
		/// Depth-first search of all descendants, active or not. Null when parent is null or no
		/// descendant has the name.
		/// </summary>
		public static GameObject FindChildByName(GameObject parent, string name)
		{
			if (parent == null)
			{
				return null;
			}
			foreach (Transform child in parent.transform)
			{
				GameObject found = child.gameObject.name == name ? child.gameObject : FindChildByName(child.gameObject, name);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
