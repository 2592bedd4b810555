using UnityEngine;
using UnityEngine.UI;

public class OutOfScreenTrainLimiter : MonoBehaviour {
  public Sprite left;
  public Sprite right;
  public RectTransform uiObject;
  public Image image;
  public CellAligned reverseCellAligned;
  public MegatrainLevel megatrainLevel;
  
  [HideInInspector]
  public float nextTrainYear;

  void Activate() {
    image.gameObject.SetActive(false);
  }

  bool visible;
  // The train year whose warning the cell's rails being used put away; it does not come back.
  float dismissedYear;

  Cell cell;
  Cell reverseCell;
  
  void Start() {
    cell = The.Game.World.GetCellAtPoint(gameObject.transform.position);
    if (reverseCellAligned) {
      reverseCell = The.Game.World.GetCellAtPoint(reverseCellAligned.transform.position);
    }
  }

  void Update() {
    // The warning shows from 0.3 years before nextTrainYear, and 0 means no train. Once shown, it
    // stays until this cell's rails are used, which puts it away for that year, or megatrain
    // progress passes 0.2.
    if (!visible && nextTrainYear != 0f && nextTrainYear > The.Game.Year && nextTrainYear != dismissedYear) {
      visible = (nextTrainYear - 0.3f) <= The.Game.Year;
    }

    if (visible) {
      image.gameObject.SetActive(true);
      // Sprites alternate every half second of level time, with a Semaphor sound on each switch.
      var showLeft = Mathf.RoundToInt(The.Game.LevelTime * 2) % 2 == 0;
      if (showLeft && image.sprite != this.left || !showLeft && image.sprite != this.right) {
        CommonAudio.Semaphor();
      }
      
      image.sprite = showLeft ? this.left : this.right;
      uiObject.position = UIUtils.WorldToUI(transform.position + Vector3.up * 1.5f);

      if (cell != null && cell.RailPair != null && cell.RailPair.Used) {
        visible = false;
        dismissedYear = nextTrainYear;
      }
      
      if (megatrainLevel != null && megatrainLevel.Progress > 0.2f) {
        visible = false;
      }
    } else {
      image.gameObject.SetActive(false);
    }

    // Runs even while hidden. Once the reverse cell's rails are used, trains on it not heading in
    // Direction turn around.
    if (reverseCell != null && reverseCell.RailPair != null && reverseCell.RailPair.Used) {
      var reverseTo = reverseCellAligned.Direction;
      foreach (var train in The.Game.Trains) {
        var cells = The.Game.World.GetAffectedCells(train.gameObject);
        if (cells.Contains(reverseCell) && train.Dir != reverseTo) {
          train.Reverse();
        }
      }
    }
  }
}
