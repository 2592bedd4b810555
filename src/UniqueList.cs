/*
 * A List<T> whose Add and AddRange skip values already present, using Contains. These methods hide
 * the base ones, so calls through a List<T> reference bypass the check.
 */
using System.Collections.Generic;

public class UniqueList<T> : List<T> {

  public UniqueList() {
  }

  public UniqueList(IEnumerable<T> items) {
    foreach (var item in items) {
      Add(item);
    }
  }

  public void Add(T value) {
    if (!Contains(value))
      base.Add(value);
  }

  public void AddRange(IEnumerable<T> items) {
    foreach (var item in items) {
      Add(item);
    }
  }

  public void AddRange(IList<T> items) {
    for (int i = 0; i < items.Count; i++) {
      Add(items[i]);
    }
  }
}
