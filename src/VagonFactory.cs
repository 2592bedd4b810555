/*
 * Creates pooled car objects by type, and picks a random type valid for the current game year when
 * none is given; the available list comes from SetDefaultDescriptors or SetCustomDescriptors.
 */
using UnityEngine;

public class VagonFactory {

  public struct Descriptor {
    public VagonType type;
    public float startYear;
    public float endYear;

    public Descriptor (VagonType type, float startYear, float endYear) {
      this.type = type;
      this.startYear = startYear;
      this.endYear = endYear;
    }
  }

  static readonly Descriptor[] DefaultVagons = new Descriptor[] {
    new Descriptor(VagonType.Cargo, 0f, 3000f),
    new Descriptor(VagonType.PassengerOld, 0f, 1900f),
    new Descriptor(VagonType.PassengerMed, 1900f, 3000f)
  };

  static Descriptor[] availableVagons = null;

  static bool FilterByYear (Descriptor d) {
    // startYear is exclusive and endYear inclusive, so with the defaults year 1900 allows Cargo
    // and PassengerOld, and 1901 allows Cargo and PassengerMed.
    return d.startYear < The.Game.Year && The.Game.Year <= d.endYear;
  }

  public static GameObject Create (VagonType type) {
    if (type == VagonType.UNDEFINED) {
      var vagonsForYear = It.Filter(availableVagons, FilterByYear);
      return Create(vagonsForYear[Random.Range(0, vagonsForYear.Count)].type);
    }
    // Type values map to prefab slots shifted by one, so type 1 uses vagons[0].
    var index = ((int)type) - 1;
    var go = Pool.Create<GameObject>(ResourceRefs.instance.vagons[index].gameObject);
    go.GetComponent<Vagon>().vagonType = type;
    return go;
  }

  public static float vagonPrice {
    get { return 1000.0f; }
  }

  public static void SetCustomDescriptors (Descriptor[] availableVagonsList) {
    availableVagons = availableVagonsList;
  }

  public static void SetDefaultDescriptors () {
    SetCustomDescriptors(DefaultVagons);
  }
}
