/*
 * Builds ShuffleMap, a random one-to-one mapping among groups A–D (bits 0–3) whose shuffle flag is
 * set, while unshuffled groups map to themselves. A linked subgroup four bits higher (E–H) follows
 * its group to the target's subgroup. With fewer than two flags set, ShuffleMap stays null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

[AddComponentMenu("RV3D/Game/Delayed Shuffler")]
public class DelayedGroupsShuffler : MonoBehaviour {

  public bool eIsSubgroupOfA = true;
  public bool fIsSubgroupOfB = true;
  public bool gIsSubgroupOfC = true;
  public bool hIsSubgroupOfD = true;

  public bool shuffleA = true;
  public bool shuffleB = true;
  public bool shuffleC = true;
  public bool shuffleD = true;

  public Dictionary<int, int> ShuffleMap;

  void Awake () {

    var subgroupLinked = new bool[] { eIsSubgroupOfA, fIsSubgroupOfB, gIsSubgroupOfC, hIsSubgroupOfD };
    var shuffled = new bool[] { shuffleA, shuffleB, shuffleC, shuffleD };

    var toShuffle = new List<int>();
    for (int i = 0; i < shuffled.Length; i++) {
      if (shuffled[i]) {
        toShuffle.Add(i);
      }
    }
    
    if (toShuffle.Count >= 2) {
      var unpicked = new List<int>(toShuffle);
      var mapTemp = new Dictionary<int, int>();

      // Starts from identity for all eight groups, so every bit the scheduler looks up has an
      // entry.
      for (int i = 0; i < DelayedCityObjectSheduler.GROUPS_COUNT; i++) {
        int group = (1 << i);
        mapTemp[group] = group;
      }

      for (int i = 0; i < toShuffle.Count; i++) {
        var j = toShuffle[i];
        var group = (1 << j);

        // Drawing without replacement keeps the mapping one-to-one; for example, A→C with E linked
        // also gives 16→64.
        var index = UnityEngine.Random.Range(0, unpicked.Count);
        var target = (1 << (unpicked[index]));
        unpicked.RemoveAt(index);
        mapTemp[group] = target;

        if (subgroupLinked[j]) {
          mapTemp[group << 4] = target << 4;
        }
      }

      ShuffleMap = mapTemp;
    }
  }
}
