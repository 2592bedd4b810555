/*
 * Makes a page object clickable: on hover it shows a spinning highlight or swaps a button
 * material, and on click it opens a level, turns the page or jumps to a page through
 * MenuController.
 */
using UnityEngine;

public class MenuLevelItem : MonoBehaviour {
    public enum ActionType { OpenLevel, NextPage, PrevPage, OpenPage }
    public ActionType action;
    public string openLevelName;
    public GameObject hover;
    public Material nextButtonHoverMat;
    public MenuController menuController;
    Material _nextButtonHoverMat;
    Material _nextButtonNormalMat;
    void Start() {
        if (hover) {
            // The highlight is cloned as a sibling placed 0.001 forward-negative of the parent
            // origin, keeping its prefab rotation as a local rotation.
            hover = Pool.Create(hover);
            var rotation = hover.transform.rotation;
            hover.transform.parent = transform.parent;
            hover.transform.localPosition = Vector3.zero - Vector3.forward * 0.001f;
            hover.transform.localRotation = rotation;
        }
        RemoveHover();
    }
	
    void Update () {
	
    }

    void OnMouseEnter() {
        AddHover();
    }

    void OnMouseExit() {
        RemoveHover();
    }
    
    void OnMouseDown() {
        
    }

    void OnMouseUp() {
        
    }

    void AddHover() {
        if (action == ActionType.OpenLevel) {
            hover.GetComponent<Renderer>().enabled = true;
        } else if (action == ActionType.NextPage || action == ActionType.PrevPage) {
            // The normal material is cached on the first hover, so RemoveHover can restore it;
            // before that, RemoveHover leaves the material as it is.
            if (_nextButtonHoverMat == null) {
                _nextButtonNormalMat = GetComponent<Renderer>().material;
                _nextButtonHoverMat = nextButtonHoverMat;
            }
            GetComponent<Renderer>().material = _nextButtonHoverMat;
        }
    }

    void RemoveHover() {
        if (hover) {
            hover.GetComponent<Renderer>().enabled = false;
        }
        if (action == ActionType.NextPage || action == ActionType.PrevPage) {
            if (_nextButtonHoverMat != null) {
                GetComponent<Renderer>().material = _nextButtonNormalMat;
            }
        }
    }

    void FixedUpdate() {
        if (hover) {
            // Turns the highlight 1 degree per physics step.
            hover.transform.Rotate(Vector3.forward, 1);
        }
    }

    void OnMouseUpAsButton() {
        // Clicks are ignored while the options dialog is open or any book animation is playing.
        if (!OptionsDialog.Visible && !menuController.GetComponent<Animation>().isPlaying) {
            if (action == ActionType.OpenLevel) {
                menuController.PlayLevel(openLevelName);
            } else if (action == ActionType.NextPage) {
                menuController.ShowNextPage();
            } else if (action == ActionType.PrevPage) {
                menuController.ShowPrevPage();
            } else if (action == ActionType.OpenPage) {
                // For OpenPage, openLevelName holds a 1-based page number: "3" shows season index
                // 2.
                menuController.ShowPage(int.Parse(openLevelName) - 1);
            }
        }
    }
}
