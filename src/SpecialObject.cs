/*
 * Tags an object's kind, which Deletable.Remove counts for player removals.
 */
using UnityEngine;

public class SpecialObject: MonoBehaviour {
  public enum Type {Tree, Animal, Tank};

  public Type type;
}
