using UnityEngine;

/// <summary>The menu scene: the book of seasons with its level marks, the options and the promo banner.</summary>
public static class MenuScene
{
	public static void Build()
	{
	}
}
