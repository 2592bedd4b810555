/*
 * Holds one tag name constant, DoNotCollide, whose value is DontCollide.
 */
using UnityEngine;

public class Tags {
  public const string DoNotCollide = "DontCollide";
}
