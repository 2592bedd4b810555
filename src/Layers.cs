/*
 * Integer constants for layer values; Interactive is 1 << 3, which is 8.
 */
using UnityEngine;

public class Layers {
	public const int Default = 0;
	public const int Interactive = 1 << 3;
  public const int UI = 9;
}
