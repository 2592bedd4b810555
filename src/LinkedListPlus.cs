/*
 * Circular navigation for LinkedList<T>: stepping past either end wraps to the other end, and a
 * single-node list returns that same node.
 */
using System.Collections.Generic;

public static class LinkedListPlus {

  public static LinkedListNode<T> NextOrFirst<T>(this LinkedList<T> list, LinkedListNode<T> node) {
    var next = node.Next;
    if (next == null) {
      next = list.First;
    }
    return next;
  }

  public static LinkedListNode<T> PreviousOrLast<T>(this LinkedList<T> list, LinkedListNode<T> node) {
    var prev = node.Previous;
    if (prev == null) {
      prev = list.Last;
    }
    return prev;
  }
}
