/*
 * Static collection helpers in a functional style: predicate tests, first/last access, mapping,
 * filtering, slicing, min/max search, set difference, reduction and search. Min, Max and their
 * Item and OrDefault variants all share the private Compare scan. They differ only in the sign
 * they pass and in whether an empty input throws or yields defaults. The class declares its own
 * Action and Func delegates, which its parameters use in place of the System ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public static class It {
  public delegate void Action();
  public delegate void Action<A>(A a);
  public delegate void Action<A,B>(A a, B b);

  public delegate R Func<R>();
  public delegate R Func<A,R>(A a);
  public delegate R Func<A,B,R>(A a, B b);

  /// <summary>
  /// Returns true on an empty list and stops at the first item the predicate rejects.
  /// </summary>
  public static bool Every<T>(List<T> enumerable, Func<T, bool> iterator) {
    foreach (var item in enumerable) {
      if (!iterator(item))
        return false;
    }
    return true;
  }

  /// <summary>
  /// Returns false on an empty list and stops at the first match.
  /// </summary>
  public static bool Some<T>(List<T> enumerable, Func<T, bool> iterator) {
    foreach (var item in enumerable) {
      if (iterator(item))
        return true;
    }
    return false;
  }

  public static void ForEach<T>(List<T> enumerable, Action<T> iterator) {
    foreach (var item in enumerable) {
      iterator(item);
    }
  }

  public static T First<T>(IEnumerable<T> enumerable) {
    var enumerator = enumerable.GetEnumerator();
    if (enumerator.MoveNext()) {
      return enumerator.Current;
    }
    // An empty sequence throws IndexOutOfRangeException rather than returning a default.
    throw new IndexOutOfRangeException();
  }

  public static T First<T>(IList<T> list) {
    return list[0];
  }

  public static T FirstOrDefault<T>(IEnumerable<T> enumerable) {
    var enumerator = enumerable.GetEnumerator();
    if (enumerator.MoveNext()) {
      return enumerator.Current;
    }
    return default(T);
  }

  public static T FirstOrDefault<T>(IList<T> list) {
    if (list.Count == 0)
      return default(T);
    return list[0];
  }

  /// <summary>
  /// Walks the whole sequence to reach its end. The flag tells an empty sequence apart from one
  /// whose last item equals default(T).
  /// </summary>
  public static T Last<T>(IEnumerable<T> enumerable) {
    bool enumeratedItem = false;
    var enumerator = enumerable.GetEnumerator();
    T lastObject = default(T);
    while (enumerator.MoveNext()) {
      lastObject = enumerator.Current;
      enumeratedItem = true;
    }
    if (!enumeratedItem) {
      throw new IndexOutOfRangeException();
    }
    return lastObject;
  }

  public static T Last<T>(IList<T> list) {
    return list[list.Count - 1];
  }

  public static T LastOrDefault<T>(IEnumerable<T> enumerable) {
    var last = default(T);
    var enumerator = enumerable.GetEnumerator();
    while (enumerator.MoveNext()) {
      last = enumerator.Current;
    }
    return last;
  }

  public static T LastOrDefault<T>(IList<T> list) {
    if (list.Count == 0)
      return default(T);
    return list[list.Count - 1];
  }

  public static List<X> Map<T,X>(IList<T> list, Func<T, X> iterator) {
    var result = new List<X>(list.Count);
    foreach (var item in list) {
      result.Add(iterator(item));
    }
    return result;
  }

  public static List<T> Filter<T>(IList<T> enumerable, Func<T, bool> iterator) {
    var result = new List<T>();
    foreach (var item in enumerable) {
      if (iterator(item))
        result.Add(item);
    }
    return result;
  }

  /// <summary>
  /// A negative count, -1 by default, copies to the end of the list. Slice([a, b, c, d], 1, 2) adds
  /// b, drops count to 1, adds c, drops count to 0 and stops, giving [b, c]. An offset at or past
  /// Count gives an empty list.
  /// </summary>
  public static List<T> Slice<T>(IList<T> list, int offset, int count = -1) {
    List<T> result = (count < 0)
                      ? new List<T>()
                      : new List<T>(count);

    for (int i = offset; i < list.Count && count != 0; i++) {
      result.Add(list[i]);
      if (count != -1)
        count -= 1;
      if (count == 0)
        break;
    }
    return result;
  }

  /// <summary>
  /// Keeps the first item, then replaces it whenever comparing the current best to the new value
  /// returns exactly compare: 1 for a minimum, -1 for a maximum. For [5, 2, 7] with compare 1,
  /// Compare(5, 2) returns 1, so 2 becomes best; Compare(2, 7) is negative, so 2 stays. Equal
  /// values compare as 0 and never replace, so ties keep the earliest item. Returns false only for
  /// an empty list.
  /// </summary>
  static bool Compare<T,X>(IList<T> enumerable, Func<T, X> selector, int compare, out X bestValue, out T bestItem) {
    bool found = false;
    bestValue = default(X);
    bestItem = default(T);

    foreach (var item in enumerable) {
      var value = selector(item);
      if (!found || Comparer<X>.Default.Compare(bestValue, value) == compare) {
        found = true;
        bestItem = item;
        bestValue = value;
      }
    }
    return found;
  }

  public static X Min<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    if (!Compare(enumerable, selector, 1, out bestValue, out bestItem)) {
      throw new IndexOutOfRangeException();
    }
    return bestValue;
  }

  public static T MinItem<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    if (!Compare(enumerable, selector, 1, out bestValue, out bestItem)) {
      throw new IndexOutOfRangeException();
    }
    return bestItem;
  }

  /// <summary>
  /// On an empty list this returns default(T) instead of throwing.
  /// </summary>
  public static T MinOrDefaultItem<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    Compare(enumerable, selector, 1, out bestValue, out bestItem);
    return bestItem;
  }

  public static X Max<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    if (!Compare(enumerable, selector, -1, out bestValue, out bestItem)) {
      throw new IndexOutOfRangeException();
    }
    return bestValue;
  }

  public static T MaxItem<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    if (!Compare(enumerable, selector, -1, out bestValue, out bestItem)) {
      throw new IndexOutOfRangeException();
    }
    return bestItem;
  }

  public static T MaxOrDefaultItem<T,X>(IList<T> enumerable, Func<T, X> selector) where X : IComparable {
    X bestValue;
    T bestItem;

    Compare(enumerable, selector, -1, out bestValue, out bestItem);
    return bestItem;
  }

  public static bool Contains<T>(IList<T> enumerable, T value) {
    foreach (var item in enumerable) {
      if (EqualityComparer<T>.Default.Equals(item, value))
        return true;
    }
    return false;
  }

  /// <summary>
  /// Each source item is checked against excluders with Contains, so duplicates in the source are
  /// kept and order is preserved.
  /// </summary>
  public static List<T> Except<T>(IList<T> enumerable, IList<T> excluders) {
    var result = new List<T>();
    foreach (var item in enumerable) {
      if (!Contains(excluders, item))
        result.Add(item);
    }
    return result;
  }

  public static X Reduce<T,X>(IList<T> enumerable, X value, Func<X, T, X> aggregator) {
    foreach (var item in enumerable) {
      value = aggregator(value, item);
    }
    return value;
  }

  /// <summary>
  /// Returns default(T) when nothing matches, which cannot be told apart from a matching item equal
  /// to default(T).
  /// </summary>
  public static T Find<T>(IList<T> enumerable, Func<T,bool> comparator) {
    foreach (var item in enumerable) {
      if (comparator(item))
        return item;
    }
    return default(T);
  }
}
