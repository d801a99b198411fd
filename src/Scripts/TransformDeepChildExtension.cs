/*
 * Finds a descendant by name depth-first, checking each child and then its subtree before the next
 * sibling; returns null if none matches.
 */
using UnityEngine;

public static class TransformDeepChildExtension
{
	public static Transform FindDeepChild(this Transform aParent, string aName)
	{
		foreach (Transform child in aParent)
		{
			if (child.name == aName)
				return child;
			Transform result = child.FindDeepChild(aName);
			if (result != null)
				return result;
		}
		return null;
	}
}
