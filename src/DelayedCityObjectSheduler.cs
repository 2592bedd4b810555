/*
 * Schedules delayed spawns of eight bit-flag groups, where each item gives candidate groups in
 * groupMask and a level-time delay. On Start, the masks are remapped through the sibling
 * DelayedGroupsShuffler's ShuffleMap when one exists. On each physics step, the first due item
 * picks one unspawned group at random, records it in _spawnedMask and is removed.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("RV3D/Game/DelayedObjectSheduler")]
public class DelayedCityObjectSheduler : MonoBehaviour {

  public const int GROUPS_COUNT = 8;

  [System.Serializable]
  public class Item {
    public float delay = 0f;
    public int groupMask = 0;
  }

  public List<Item> items = new List<Item>();

  /// <summary>
  /// Bit i is set once group 1 &lt;&lt; i has spawned; bits are only ever added, never cleared.
  /// </summary>
  int _spawnedMask = 0;

  DelayedGroupsShuffler _shuffler;

  void Awake () {
    The.Game.DelayedObjectSheduler = this;
    _shuffler = GetComponent<DelayedGroupsShuffler>();
  }

  void Start () {
    // Start runs after the Awake calls, so the shuffler has already built ShuffleMap by now; it
    // stays null when fewer than two groups shuffle, and then the masks stay as authored.
    if (_shuffler && _shuffler.ShuffleMap != null) {

      var items = this.items;
      for (int i = 0; i < items.Count; i++) {
        var item = items[i];

        var groups = new List<int>();
        for (int g = 0; g < GROUPS_COUNT; g++) {
          if ((item.groupMask & (1 << g)) != 0) {
            groups.Add(1 << g);
          }
        }
        // Splits the mask into single bits and ORs their mapped targets, so 0x11 with 1→4 and
        // 16→64 becomes 0x44.
        item.groupMask = 0;
        for (int g = 0; g < groups.Count; g++) {
          item.groupMask |= _shuffler.ShuffleMap[groups[g]];
        }
      }
    }
  }

	void FixedUpdate () {
    if (!The.ZenMode) {
      var items = this.items;
      for (int i = 0; i < items.Count; i++) {
        var item = items[i];
        if (item.delay <= The.Game.LevelTime && !The.Game.Paused) {

          int count = 0;
          for (int groupIndex = 0; groupIndex < GROUPS_COUNT; groupIndex++) {
            int group = (1 << groupIndex);
            if ((item.groupMask & group) != 0 && !IsGroupSpawned(group)) {
              count++;
            }
          }

          if (count > 0) {
            int targetIndex = UnityEngine.Random.Range(0, count);
            int currentIndex = 0;
            for (int groupIndex = 0; groupIndex < GROUPS_COUNT; groupIndex++) {
              int group = (1 << groupIndex);
              if ((item.groupMask & group) != 0 && !IsGroupSpawned(group)) {
                if (currentIndex == targetIndex) {
                  Spawn(group);
                  break;
                }
                currentIndex++;
              }
            }
          }

          // The item is dropped even when all its groups had already spawned, and the break limits
          // handling to one item per step.
          items.Remove(item);
          break;
        }
      }
    }
	}

  /// <summary>
  /// When groupId has several bits, this is true only if all of them have spawned.
  /// </summary>
  public bool IsGroupSpawned (int groupId) {
    return (_spawnedMask & groupId) == groupId;
  }

  public void Spawn (int groupId) {
    _spawnedMask = _spawnedMask | groupId;
  }
}
