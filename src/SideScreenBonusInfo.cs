/*
 * Drives one bonus slot in the side panel: a label tooltip that fades in on hover, and a pass/fail
 * notifier that slides in, waits, then slides out. Every effect runs through Tweener callbacks.
 * Their ids are kept in _tweener for the fades and _animation for the notifier, with -1 meaning
 * none. PlayAnimation chains SlideInTweener, a 1.5 s delay, StartSlideOut and SlideOutTweener.
 * Only the last step resets _animation, so Animating stays true for the whole sequence and blocks
 * new tooltips.
 */
using UnityEngine;
using UnityEngine.UI;

public class SideScreenBonusInfo : MonoBehaviour
{
    public Text label;
    public Image image;
    public Image progress;

    public RectTransform scalePanel;

    public Image notifierBackground;
    public Text notifierText;
    public Sprite bonusFailedBg;

    bool _tooltipVisible;
    Sprite _passedBg;
    int _tweener = -1;
    int _animation = -1;

    public bool Animating 
    {
        get { return _animation != -1; }
    }



    // Start is called before the first frame update
    void Start()
    {
        label.color = new Color(1, 1, 1, 0);
        label.gameObject.SetActive(false);
        notifierBackground.gameObject.SetActive(false);
        // The sprite set in the scene is kept as the passed background, so PlayAnimation relies on
        // Start having run before it can restore it.
        _passedBg = notifierBackground.sprite;
    }

    public void OnPointerEnter()
    {
        if (Animating) return;

        _tooltipVisible = true;
        Tweener.Stop(_tweener);
        // Stopping the running fade first keeps a hide and a show from writing label alpha at the
        // same time.
        _tweener = Tweener.Start(0.3f, ShowTooltipTweener);
    }

    void ShowTooltipTweener(float t, Tweener.Info info)
    {
        label.color = new Color(1, 1, 1, t);
        if (info.first)
        {
            label.gameObject.SetActive(true);
        }
    }

    public void OnPointerExit()
    {
        if (!_tooltipVisible) return;

        Tweener.Stop(_tweener);
        _tweener = Tweener.Start(0.7f, HideTooltipTweener);
    }

    void HideTooltipTweener(float t, Tweener.Info info)
    {
        label.color = new Color(1, 1, 1, 1 - t);
        if (info.last)
        {
            label.gameObject.SetActive(false);
        }
    }

    public void PlayAnimation(bool failed)
    {
        // Hides an open tooltip before the notifier covers the slot; until a tooltip has been
        // shown once, this call does nothing.
        OnPointerExit();

        if (failed)
        {
            // The failed case swaps the background sprite; a later pass puts the first one back.
            notifierBackground.sprite = bonusFailedBg;
            notifierText.text = Locale.Failed; 
        }
        else
        {
            notifierBackground.sprite = _passedBg;
            notifierText.text = Locale.Passed;
        }

        notifierBackground.gameObject.SetActive(true);

        CommonAudio.MovePanel();
        _animation = Tweener.Start(0.5f, SlideInTweener, null, null, failed); 
    }

    void SlideInTweener(float t, Tweener.Info info)
    {
        var width = notifierBackground.GetComponent<RectTransform>().rect.width;
        notifierBackground.GetComponent<RectTransform>().SetAnchoredPositionX(width * (1 - t));
        // Folds t into a triangle so the icon grows and shrinks once: t 0.25 and 0.75 both give
        // scale 1.25, and t 0.5 peaks at 1.5.
        if (t > 0.5f) t = 1 - t;
        image.GetComponent<RectTransform>().localScale = Vector3.one * (1f + t);

        if (info.last)
        {
            // userData carries the failed flag that PlayAnimation passed to Tweener.Start.
            bool fail = (bool)info.userData;
            if (fail)
            {
                CommonAudio.BonusFailed();
            }
            else
            {
                CommonAudio.BonusPassed();
            }
            _animation = Tweener.Delay(1.5f, StartSlideOut); 
        }
    }

    void StartSlideOut(float t)
    {
        CommonAudio.MovePanel();
        _animation = Tweener.Start(1, SlideOutTweener);        
    }

    void SlideOutTweener(float t, Tweener.Info info)
    {
        var width = notifierBackground.GetComponent<RectTransform>().rect.width;
        notifierBackground.GetComponent<RectTransform>().SetAnchoredPositionX(width * t);
        if (info.last)
        {
            _animation = -1; 
        }
    }

}
