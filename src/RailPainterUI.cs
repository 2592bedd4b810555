/*
 * Drives the price display while painting rails. It creates a PaintingPrice widget on the info
 * layer and keeps it over the last path cell while a priced path exists. Each frame it draws
 * penalty labels over affected cells that hold deletables, apart from those returned by the
 * eraser's cursor drawing. Labels are pooled: Update hides them all first, and DrawCellPriceLabel
 * reuses an inactive one before creating a new one.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("")]
public class RailPainterUI : MonoBehaviour {
	private static readonly ColorGradient NegativeColors = new ColorGradient(Utils.ARGBToColor32(0xffe9bb10), Utils.ARGBToColor32(0xfff97300));

	private static readonly Color PositiveColor = Utils.ARGBToColor32(0xff00801d);

	private const float LOW_PRICE = 10000;
	private const float HI_PRICE = 30000;
	private const float PRICE_DELTA = 20000;

	PaintingPrice _paintingPrice;

	List<Transform> _priceLabels = new List<Transform>();

	void Start() {
		var instance = Instantiate(UIRoot.instance.paintingPricePrefab.gameObject);
		_paintingPrice = instance.GetComponent<PaintingPrice>();
		_paintingPrice.transform.SetParent(UIRoot.instance.infoLayer, false);
		_paintingPrice.gameObject.SetActive(false);
		if (The.ZenMode) {
			return;
		}
	}

	public bool ShowButton {
		get { return _paintingPrice.ShowButton; }
		set { _paintingPrice.ShowButton = value; }
	}

	public static Color GetColorForPrice(float penalty) {
		if (penalty < 0) {
			// A cost of 10000 or less maps to the gradient start and 30000 or more to its end; a
			// penalty of -20000 gives (20000 - 10000) / 20000 = 0.5.
			return NegativeColors.Value(Mathf.Clamp01((-penalty - LOW_PRICE) / PRICE_DELTA));
		}
		// Zero and positive values all get the single positive colour.
		return PositiveColor;
	}
	
	public void Update() {
		for (int i = 0; i < _priceLabels.Count; i++) {
			var t = _priceLabels[i];
			t.gameObject.SetActive(false);
		}

		var painting = The.Game.InteractionMode == InteractionMode.RailPainting;
		var painter = The.Game.Painter;
		if (painting && painter.TotalPrice > 0 && The.Game.Painter.PathCells.Count > 0) {
			_paintingPrice.gameObject.SetActive(true);
			_paintingPrice.transform.position = UIUtils.WorldToUI(The.Game.Painter.PathCells.Last().Bounds.center);
		}
		else {
			_paintingPrice.gameObject.SetActive(false);
		}

		// Closed is updated every frame, even while the widget is hidden.
		_paintingPrice.Closed = painter.PathClosed;

		if (!painting || The.ZenMode) {
			return;
		}
		
		var deletablesUnderCursor = The.Game.Eraser.DrawDeletablesNearCursor(false);
		var cellsWithDeletables = painter.AffectedCellsWithDeletables;
		// restCells holds what It.Except leaves of the affected cells after the ones returned for
		// the cursor are taken out.
		var restCells = It.Except(cellsWithDeletables, deletablesUnderCursor);
		for (int i = 0; i < restCells.Count; i++) {
			var cell = restCells[i];
			var price = 0;
			for (int b = 0; b < cell.deletables.Count; b++) {
				var deletable = cell.deletables[b];
				price += deletable.penalty;
			}
			if (price > 0) {
				// Penalties are summed per cell and passed negated, so the label gets a gradient
				// colour and a negative amount.
				DrawCellPriceLabel(cell.Bounds.center, -price);
			}
		}
	}

	public void DrawCellPriceLabel(Vector3 position, int price) {
		Transform label = null;
		// The first inactive label is reused, since Update deactivates every label at the start of
		// each frame.
		for (int i = 0; i < _priceLabels.Count; i++) {
			var t = _priceLabels[i];
			if (!t.gameObject.activeSelf) {
				label = t;
				break;
			}
		}
		if (label == null) {
			label = Instantiate(UIRoot.instance.penaltyLabelPrefab).transform;
			label.SetParent(UIRoot.instance.infoLayer, false);
			_priceLabels.Add(label);
		}
		var color = GetColorForPrice(price);
		label.position = UIUtils.WorldToUI(position);
		label.Find("Background").GetComponent<Image>().color = color;
		label.Find("Text").GetComponent<Text>().text = Money.Prepare(price, true);
		label.gameObject.SetActive(true);
	}
}
