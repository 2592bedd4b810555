/*
 * Holds the active table of train descriptors and picks entries from it by year.
 * SetDefaultDescriptors or SetCustomDescriptors must run first, because _descriptors starts null.
 * Create spawns the pooled prefab for a descriptor's typeIndex.
 */
using System.Collections.Generic;
using UnityEngine;


public class TrainFactory {

  public struct Descriptor {
    public int minVagons;
    public int maxVagons;
    public int typeIndex;
    public float startYear;
    public float endYear;
    public int price;
    public VagonType forceVagon;
    
    public Descriptor (int minVagons, int maxVagons, float minDate, float maxDate, int cost, VagonType type = VagonType.UNDEFINED) {
      this.minVagons = minVagons;
      this.maxVagons = maxVagons;
      this.startYear = minDate;
      this.endYear = maxDate;
      this.price = cost;
      this.forceVagon = type;
      // typeIndex stays -1 until SetCustomDescriptors writes the descriptor's position in the
      // active table.
      this.typeIndex = -1;
    }
  }

  static readonly Descriptor[] DefaultDescriptors = new Descriptor[] {
    new Descriptor(1, 2, 1800, 1850, 1000),
    new Descriptor(1, 3, 1820, 1880, 1500),
    new Descriptor(2, 4, 1840, 1920, 2250),
    new Descriptor(3, 5, 1870, 1950, 3350),
    new Descriptor(4, 6, 1900, 1990, 5000),
    new Descriptor(5, 7, 1930, 9999, 7500),
  };

  static Descriptor[] _descriptors = null;
  
  
  public static GameObject Create (int typeIndex) {
    return Pool.Create<GameObject>(ResourceRefs.instance.trains[typeIndex].gameObject);
  }

  public static Descriptor GetBestTrainForYear (float year) {
    // Scans from the end and returns the last entry whose startYear is at most year, so the table
    // must be ordered by startYear; index 0 is the fallback even for earlier years.
    for (int i = _descriptors.Length - 1; i > 0; i--) {
      if (_descriptors[i].startYear <= year) {
        return _descriptors[i];
      }
    }
    return _descriptors[0];
  }

  public static Descriptor GetDescriptorForYear (float year) {

    var yearWeight = new Dictionary<Descriptor, float>();
        
    float weightSum = 0;

    foreach (var d in _descriptors) {
      // Weight falls linearly from 1 at startYear to 0 at endYear and lies outside 0–1 for other
      // years, which favours newer types. For example, with the defaults at 1860 the 1820–1880
      // entry weighs 0.33 and the 1840–1920 entry 0.75, while 1870–1950 is excluded.
      float w = 1.0f - ((year - d.startYear) / (d.endYear - d.startYear));
      if (w >= 0 && w <= 1) {
        yearWeight.Add(d, w);
        weightSum += w;
      }
    }

    // This is a roulette pick: a random point in 0..weightSum is matched against the running sums.
    float rndWeight = UnityEngine.Random.value * weightSum;
    float rndWeightSum = 0;
    foreach (var kv in yearWeight) {
      rndWeightSum += kv.Value;
      if (rndWeight <= rndWeightSum) {
        return kv.Key;
      }
    }

    // This must never happen
    Debug.LogError ("Cannot properly select train for given year (" + year + "). Selecting randome one.");
    // Reached when no descriptor covers year, since yearWeight is then empty.
    return _descriptors[Random.Range(0, _descriptors.Length)];
  }

  public static Descriptor GetDescriptor (int index) {
    return _descriptors[index];
  }

  public static void SetCustomDescriptors (TrainFactory.Descriptor[] descriptors) {
    _descriptors = descriptors;
    for (int i=0; i<descriptors.Length; i++) {
      // Writes into the elements of the passed array, so that array, DefaultDescriptors included,
      // is modified in place.
      descriptors[i].typeIndex = i;
    }
  }

  public static void SetDefaultDescriptors () {
    SetCustomDescriptors (DefaultDescriptors);
  }
}
