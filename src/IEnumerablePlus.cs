/*
 * Extension methods over IList<T>: index-based ForEach overloads, one of which also passes the
 * index, and MinItem/MaxItem, which return the item whose selector score is smallest or largest.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class IEnumerablePlus {

  public static void ForEach<T>(this IList<T> enumeration, System.Action<T> action) {
    for (int i = 0; i < enumeration.Count; i++) {
      T item = enumeration[i];
      action(item);
    }
  }

  public static void ForEach<T>(this IList<T> enumeration, System.Action<T,int> action) {
    for (int i = 0; i < enumeration.Count; i++) {
      T item = enumeration[i];
      action(item, i);
    }
  }

  public static T MinItem<T,R>(this IList<T> enumeration, System.Func<T, R> selector) where R : System.IComparable {
    // The first item seeds the best score. Later items replace it only on a strict improvement, so
    // ties keep the earliest. For scores [3, 1, 1], MinItem returns the second item. An empty list
    // returns default(T).
    bool foundItem = false;
    R bestScore = default(R);
    T bestItem = default(T);
    for (int i = 0; i < enumeration.Count; i++) {
      T item = enumeration[i];
      R score = selector(item);
      if (foundItem) {
        if (System.Collections.Generic.Comparer<R>.Default.Compare(score, bestScore) < 0) {
          bestScore = score;
          bestItem = item;
        }
      } else {
        bestScore = score;
        bestItem = item;
        foundItem = true;
      }
    }
    return bestItem;
  }

  public static T MaxItem<T,R>(this IList<T> enumeration, System.Func<T, R> selector) where R : System.IComparable {
    bool foundItem = false;
    R bestScore = default(R);
    T bestItem = default(T);
    for (int i = 0; i < enumeration.Count; i++) {
      T item = enumeration[i];
      R score = selector(item);
      if (foundItem) {
        // Uses the same seeding as MinItem with the comparison reversed; for scores [2, 5, 5], the
        // second item wins.
        if (System.Collections.Generic.Comparer<R>.Default.Compare(score, bestScore) > 0) {
          bestScore = score;
          bestItem = item;
        }
      } else {
        bestScore = score;
        bestItem = item;
        foundItem = true;
      }
    }
    return bestItem;
  }
}
