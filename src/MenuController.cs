/*
 * Builds and runs the level-selection menu as a 3D book with one page per season, using animation
 * clips that share one 300-frame timeline. Start loads level data from Storage and creates each
 * page's marks and stamps, plus the Next, Prev and Title objects, grouping them per season. Each
 * frame, Update maps the playing clip to a timeline frame and shows only the page objects of
 * seasons visible at that frame. Page turns, opening, closing and swapping between the classic and
 * sandbox book all go through PlayAnimation, which blocks mode switching and runs a callback after
 * a delay. Newly earned stamps are revealed by coroutines, which then write the result back to
 * Storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour {
    /// <summary>
    /// Frame interval on the shared book timeline; both ends count as inside.
    /// </summary>
    struct Range {
        public int from;
        public int to; // inclusive

        public Range(int from, int to) {
            this.from = from;
            this.to = to;
        }

        public bool Contains(int val) {
            return from <= val && val <= to;
        }
    }

    /// <summary>
    /// Arguments for the stamp-reveal coroutines, passed as one value because StartCoroutine by
    /// name takes a single parameter.
    /// </summary>
    struct StampedMark {
        public int seasonIndex;
        public int markIndex;
        
        public List<string> stamps;
        /// <summary>
        /// Stamp slot for the next stamp; AddNewStamps advances it once per stamp.
        /// </summary>
        public int index;
        
        /// <summary>
        /// Set only for the score reveal; null for bonus stamps.
        /// </summary>
        public int? score;
    }
    
    public const string NAME = "MenuController";
    public Light mainLight;
    public SpriteRenderer tableOn;
    public AudioClip music;
    public UnityEngine.UI.Text loadingText;
    public OptionsDialog optionsDialogPrefab;

    /// <summary>
    /// A name's position in this array selects its material in stampMaterialPrefabs, so both arrays
    /// must stay in the same order.
    /// </summary>
    private static readonly string[] stamps = new string[] {
        "AdvancedTrains",
        "CollectMoney",
        "DestroyObjects",
        "DoNotDestroyObjects",
        "ExtraTime",
        "NoCrashes",
        "NoRailsRemoving",
        "NoTrainControl",
        "NoWrongCities",
        "RailsPainted",
        "SpendMoney",
        "Crashes",
        "NoPause",
        "WrongCities"
    };

    /// <summary>
    /// Used to number the "Marka" and "Stample" placeholders continuously across seasons.
    /// </summary>
    private const int MARKS_ON_PAGE = 12;

    public GameObject stampelPrefab;
    public GameObject stampPrefab;
    public GameObject stampScorePrefab;
    public Material[] stampMaterialPrefabs;

    /// <summary>
    /// One prefab array per season, indexed by the level's position in that season; the Disabled
    /// arrays are used for unavailable levels.
    /// </summary>
    public GameObject[] marksS1;
    public GameObject[] marksS1Disabled;
    public GameObject[] marksS2;
    public GameObject[] marksS2Disabled;
    public GameObject[] marksS3;
    public GameObject[] marksS3Disabled;
    public GameObject[] marksS4;
    public GameObject[] marksS4Disabled;
    public GameObject[] marksS5;
    public GameObject[] marksS5Disabled;

    public MeshRenderer[] coverMeshes;
    public MeshRenderer[] pageMeshes;

    public Material classicCoverMaterial;
    public Material classicPageMaterial;
    public Material sandboxCoverMaterial;
    public Material sandboxPageMaterial;

    public AudioClip bookMove;
    public AudioClip bookPut;
    public AudioClip tumbler;
    public AudioSource audioSource;

    public GameObject bannerObject;
    public GameObject[] nonDlcBookmarks;
    private static MenuUI _ui;
    public static MenuUI UI { get { return _ui; } }

    public AnimationCurve lightAnimation = new AnimationCurve();

    Color _loadingTextColor;

    Color _loadingTextShadowColor;

    Vector3 _initialBookPosition;

    bool _showingSandboxBook;

    /// <summary>
    /// Per season, the two timeline windows in which its page is visible: season i shows at 8+30i
    /// to 44+30i while paging forward and at 256-30i to 292-30i while paging back.
    /// </summary>
    private readonly Range[][] _seasonsVisibility = {
        new Range[] { new Range(8, 44), new Range(256, 292) },
        new Range[] { new Range(38, 74), new Range(226, 262) },
        new Range[] { new Range(68, 104), new Range(196, 232) },
        new Range[] { new Range(98, 134), new Range(166, 202) },
        new Range[] { new Range(128, 164), new Range(136, 172) }
    };

    /// <summary>
    /// Maps clip names to their span on the 300-frame timeline: OpenN runs from 0 to 30(N+1),
    /// CloseN from 300-30(N+1) to 300, and each page turn covers 30 frames.
    /// </summary>
    private static readonly Dictionary<string, Range> _animationRanges = new Dictionary<string, Range>();

    static MenuController() {
        _animationRanges["Wait"] = new Range(0, 1);

        _animationRanges["0to1"] = new Range(30, 60);
        _animationRanges["1to2"] = new Range(60, 90);
        _animationRanges["2to3"] = new Range(90, 120);
        _animationRanges["3to4"] = new Range(120, 150);
        _animationRanges["4to3"] = new Range(150, 180);
        _animationRanges["3to2"] = new Range(180, 210);
        _animationRanges["2to1"] = new Range(210, 240);
        _animationRanges["1to0"] = new Range(240, 270);

        _animationRanges["Open0"] = new Range(0, 30);
        _animationRanges["Open1"] = new Range(0, 60);
        _animationRanges["Open2"] = new Range(0, 90);
        _animationRanges["Open3"] = new Range(0, 120);
        _animationRanges["Open4"] = new Range(0, 150);
        _animationRanges["Close4"] = new Range(150, 300);
        _animationRanges["Close3"] = new Range(180, 300);
        _animationRanges["Close2"] = new Range(210, 300);
        _animationRanges["Close1"] = new Range(240, 300);
        _animationRanges["Close0"] = new Range(270, 300);
    }

    /// <summary>
    /// Returns true if the frame lies in any of the season's windows, e.g. frame 75 is inside
    /// season 2's 68–104 but outside both of season 1's windows.
    /// </summary>
    bool IsSeasonVisible(int season, int frame) {
        var ranges = _seasonsVisibility[season];
        var result = false;
        foreach(var range in ranges) {
            result |= range.Contains(frame);
        }
        return result;
    }

    int seasonsCount {
        get {
            return 5;
        }
    }

    /// <summary>
    /// Static, so it keeps its value when the menu scene is reloaded after a level; -1 means no
    /// level has been played yet, which ShowFirstPage checks.
    /// </summary>
    private static int lastPlayedSeason = -1;
    private float _initialLightIntensity;
    private List<List<Storage.LevelData>> _levels;
    private int _currentSeason;
    /// <summary>
    /// Per season, every object whose active state Update drives from the timeline frame.
    /// </summary>
    private List<List<GameObject>> _seasonObjects = new List<List<GameObject>>();
    private string _currentAnimationName;
    private int _currentAnimationFrame;
    private static MenuController _instance;

    public static MenuController instance {
        get {
            return _instance;
        }
    }

    /// <summary>
    /// Storage.StartSession runs before Levels is read; OnDestroy ends the session.
    /// </summary>
    void CreateBook() {
        Storage.StartSession();
        
        _levels = Storage.Levels;
        
        for(int i = 0; i < seasonsCount; i++) {
            _seasonObjects.Add(new List<GameObject>());
            CreateSeasonPage(i);
        }
    }

    void CreateSeasonPage(int seasonIndex) {
        var levels = _levels[seasonIndex];
        // Season index 4 gets no marks outside DLC; its page shows the banner instead.
        if (The.isDLC || seasonIndex != 4) {
            for (int i = 0; i < levels.Count; i++) {
                CreateMark(seasonIndex, i);
            }
        } else {
            var objects = _seasonObjects[seasonIndex];
            objects.Add(bannerObject);
        }
    }

    /// <summary>
    /// Setting parent keeps the world transform, so the prefab's world rotation and scale are saved
    /// first and reapplied as local values, which places the mark relative to its placeholder.
    /// </summary>
    void PlaceMark(int seasonIndex, int markIndex, GameObject mark) {
        var placeHolder = GetMarkPlaceholder(seasonIndex, markIndex);
        var rotation = mark.transform.rotation;
        var scale = mark.transform.localScale;
        mark.transform.parent = placeHolder;
        mark.transform.localPosition = Vector3.zero;
        mark.transform.localRotation = rotation;
        mark.transform.localScale = scale;
    }

    void CreateMark(int seasonIndex, int markIndex) {
        var level = _levels[seasonIndex][markIndex];
        var objects = _seasonObjects[seasonIndex];

        // Availability picks the enabled or disabled prefab set; the season index then picks the
        // array.
        GameObject[][] prefabs = level.available ? new GameObject[][] { marksS1, marksS2, marksS3, marksS4, marksS5 } :
            new GameObject[][] { marksS1Disabled, marksS2Disabled, marksS3Disabled, marksS4Disabled, marksS5Disabled };
            
        var seasonMarks = prefabs[seasonIndex];
        var mark = Pool.Create(seasonMarks[markIndex]);
        var item = mark.GetComponent<MenuLevelItem>();
        if (item) {
            item.menuController = this;
        }
        PlaceMark(seasonIndex, markIndex, mark);
        objects.Add(mark);

        // Stamps already earned fill slots 0, 1, … in the order they were recorded.
        int stampIndex = 0;
        var bonuses = level.bonusesPassed;
        for (int i = 0; i < bonuses.Count; i++) {
            var bonus = bonuses[i];
            var stamp = AddStampToMark(seasonIndex, markIndex, stampIndex++, bonus);
            objects.Add(stamp);
        }

        // A known score is stamped at once in slot 0; a new score is left for the animated reveal
        // below.
        if (level.score != 0 && !level.newScore) {
            var stamp = AddStampToMark(seasonIndex, markIndex, 0, null, level.score);
            objects.Add(stamp);
        }

        if (level.newBonusesPassed.Count > 0) {
            var data = new StampedMark();
            data.markIndex = markIndex;
            data.seasonIndex = seasonIndex;
            // Copied, so AddNewStamps iterates a fixed list while it removes entries from the
            // level's newBonusesPassed.
            data.stamps = new List<string>(level.newBonusesPassed);
            // New stamps continue after the already earned ones.
            data.index = level.bonusesPassed.Count;
            data.score = null;
            StartCoroutine("AddNewStamps", data);
        }

        if (level.newScore) {
            var data = new StampedMark();
            data.markIndex = markIndex;
            data.seasonIndex = seasonIndex;
            data.stamps = null;
            data.index = 0;
            data.score = level.score;
            StartCoroutine("AddNewScoreStamps", data);
        }
    }

    Transform GetMarkPlaceholder(int seasonIndex, int markIndex) {
        // One placeholder per mark, numbered from 1: season 2, mark 5 gives 2*12+5+1 = 30, so
        // "Marka030".
        string path = string.Format("Marka{0:D3}", seasonIndex * MARKS_ON_PAGE + markIndex + 1);
        return GameObject.Find(path).transform;
    }

    Transform GetStampPlaceholder(int seasonIndex, int markIndex, int stampIndex) {
        // Three stamp slots per mark: season 1, mark 3, slot 2 gives (12+3)*3+2+1 = 48, so
        // "Stample048".
        string path = string.Format("Stample{0:D3}", ((seasonIndex * MARKS_ON_PAGE) + markIndex) * 3 + stampIndex + 1);
        return GameObject.Find(path).transform;
    }

    GameObject AddStampToMark(int page, int markIndex, int stampIndex, string stampName, int? score = null) {
        bool scoreStamp = score != null;
        // A non-null score selects the score prefab with text; otherwise the bonus prefab gets the
        // material matching stampName.
        GameObject stamp = Pool.Create(scoreStamp ? stampScorePrefab : stampPrefab);

        if (scoreStamp) {
            var text = stamp.GetComponentInChildren<UnityEngine.UI.Text>();
            if (text) {
                text.text = Money.Prepare((int)score, false);
            }
        } else {
            var stampMaterial = Pool.Create(stampMaterialPrefabs[Array.IndexOf(stamps, stampName)]);
            stamp.GetComponent<Renderer>().material = stampMaterial;
        }
        // Update uses this name to hide stamps while the sandbox book is shown.
        stamp.name = "Stamp";
        
        Transform placeholder = GetStampPlaceholder(page, markIndex, stampIndex);
        if (stamp != null) {
            var rotation = stamp.transform.rotation;
            var scale = stamp.transform.localScale;
            stamp.transform.parent = placeholder;
            stamp.transform.localPosition = Vector3.zero;
            stamp.transform.localRotation = rotation;
            if (scoreStamp) {
                // Score stamps tilt at most 30 degrees either way; bonus stamps may turn to any
                // angle.
                stamp.transform.Rotate(Vector3.forward, UnityEngine.Random.value * 60 - 30);
            } else {
                stamp.transform.Rotate(Vector3.forward, UnityEngine.Random.value * 360);
            }
            stamp.transform.localScale = scale;
        }
        return stamp;
    }

    /// <summary>
    /// Reveals a new score stamp with a stamping effect, then clears the level's newScore flag and
    /// saves.
    /// </summary>
    IEnumerator AddNewScoreStamps(StampedMark sm) {
        // Later seasons wait longer: 2 s for season 0, up to 4 s for season 4.
        yield return new WaitForSeconds(1.5f + 0.5f * (sm.seasonIndex + 1));

        var stamp = AddStampToMark(sm.seasonIndex, sm.markIndex, 0, null, sm.score);
        // The stamp stays hidden while the stampel child plays its sound; the camera jumps 0.005
        // up for 0.02 s before the stamp appears.
        stamp.GetComponent<Renderer>().enabled = false;
        var stampel = Pool.Create(stampelPrefab);
        stampel.transform.SetParent(stamp.transform, false);
        stampel.transform.localPosition = Vector3.zero;

        yield return new WaitForSeconds(0.18f);

        stampel.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.1f);

        Camera.main.transform.position += Vector3.up * 0.005f;
        yield return new WaitForSeconds(0.02f);
        Camera.main.transform.position -= Vector3.up * 0.005f;

        stamp.GetComponent<Renderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);

        Pool.Recycle(stampel);
        yield return new WaitForSeconds(0.25f);

        var lvl = Storage.GetLevel(sm.seasonIndex, sm.markIndex);
        lvl.newScore = false;
        // The stamp joins the page objects only here, so Update does not toggle it during the
        // reveal.
        _seasonObjects[sm.seasonIndex].Add(stamp);
        Storage.Save();
    }

    /// <summary>
    /// Same reveal as AddNewStamps' score version, repeated per new bonus in order, each moving
    /// from newBonusesPassed to bonusesPassed; Storage is saved once after all of them.
    /// </summary>
    IEnumerator AddNewStamps(StampedMark sm) {
        yield return new WaitForSeconds(1.5f + 0.5f * (sm.seasonIndex + 1));

        foreach (var stampName in sm.stamps) {
            var stamp = AddStampToMark(sm.seasonIndex, sm.markIndex, sm.index++, stampName);
            stamp.GetComponent<Renderer>().enabled = false;
            var stampel = Pool.Create(stampelPrefab);
            stampel.transform.SetParent(stamp.transform, false);
            stampel.transform.localPosition = Vector3.zero;

            yield return new WaitForSeconds(0.18f);

            stampel.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.1f);

            Camera.main.transform.position += Vector3.up * 0.005f;
            yield return new WaitForSeconds(0.02f);
            Camera.main.transform.position -= Vector3.up * 0.005f;

            stamp.GetComponent<Renderer>().enabled = true;
            yield return new WaitForSeconds(0.5f);

            Pool.Recycle(stampel);

            yield return new WaitForSeconds(0.25f);

            var lvl = Storage.GetLevel(sm.seasonIndex, sm.markIndex);
            lvl.bonusesPassed.Add(stampName);
            lvl.newBonusesPassed.Remove(stampName);

            _seasonObjects[sm.seasonIndex].Add(stamp);
        }
        Storage.Save();
    }

    /// <summary>
    /// Plays the close animation and ends the process after the UI fade-out finishes.
    /// </summary>
    public void Quit() {
        PlayCloseBookAnimation();
        UI.FadeOut(Closed);
    }

    public void MenuButtonClicked() {
        OptionsDialog.Show(UI.transform, true);
    }

    private string openLevelAfterFadeOut;
    private int _targetSeason;

    void FadeOutCallback() {
        SceneUtils.LoadScene(openLevelAfterFadeOut);
    }

    /// <summary>
    /// Remembers the current season so ShowFirstPage reopens it when the menu loads again.
    /// </summary>
    public void PlayLevel(string name) {
        lastPlayedSeason = _currentSeason;
        openLevelAfterFadeOut = name;
        UI.FadeOut(FadeOutCallback);
    }

    public void ShowNextPage() {
        PlaySwitchPageAnimation(true);
    }

    public void ShowPrevPage() {
        PlaySwitchPageAnimation(false);
    }

    public void ShowPage(int index) {
        _targetSeason = index;
        ShowTargetSeason();
    }

    /// <summary>
    /// Moves one page at speed 4 and calls itself on completion until the target is reached: from 0
    /// to 3 it plays 0to1, 1to2, 2to3.
    /// </summary>
    public void ShowTargetSeason() {
        if (_targetSeason != _currentSeason) {
            PlaySwitchPageAnimation(_targetSeason > _currentSeason, ShowTargetSeason, 4);
        }
    }

    void PlayOpenBookAnimation(int seasonIndex) {
        _currentSeason = seasonIndex;
        // Deeper pages play faster: Open3 runs at speed 2.5.
        PlayAnimation("Open" + _currentSeason, null, 1 + _currentSeason * 0.5f);
    }

    /// <summary>
    /// Updates _currentSeason before the clip plays and builds the clip name from both pages, e.g.
    /// "2to3".
    /// </summary>
    void PlaySwitchPageAnimation(bool forward, It.Action callback = null, float speed = 1f) {
        var prev = _currentSeason;
        _currentSeason += forward ? 1 : -1;
        PlayAnimation(prev + "to" + _currentSeason, callback, speed);
    }

    void PlayCloseBookAnimation() {
        // Speed 2 + season, so Close4 plays at 6.
        PlayAnimation("Close" + _currentSeason, null, 2 + _currentSeason);
    }

    void Closed() {
        // Ends the process immediately.
        Process.GetCurrentProcess().Kill();
    }

    /// <summary>
    /// The finish callback is timed by clip length over speed plus 0.2 s, e.g. a 5 s clip at speed
    /// 2 finishes after 2.7 s.
    /// </summary>
    void PlayAnimation(string name, It.Action callback, float speed) {
        MenuUI.canSwitchMode = false;
        _currentAnimationName = name;
        // StopAll stops any clip still playing before this one starts.
        GetComponent<Animation>().Play(name, PlayMode.StopAll);
        GetComponent<Animation>()[name].speed = speed;
        playAnimationFinishedName = name;
        playAnimationFinishedCallback = callback;
        Tweener.Delay(GetComponent<Animation>().GetClip(name).length / speed + 0.2f,
            PlayAnimationFinished);
    }

    private string playAnimationFinishedName;
    private It.Action playAnimationFinishedCallback;
    /// <summary>
    /// Reopens mode switching unless the finished clip was "Wait", so the idle clip started in
    /// Start keeps switching blocked until the book opens.
    /// </summary>
    void PlayAnimationFinished(float t) {
        if (playAnimationFinishedName != "Wait") {
            MenuUI.canSwitchMode = true;
        }
        if (playAnimationFinishedCallback != null) {
            playAnimationFinishedCallback();
        }
    }

    /// <summary>
    /// _ui is set before FadeIn and PlayAnimation, which depend on it; CreateBook runs after the
    /// textures are chosen, and the Next, Prev and Title objects are added once the page lists
    /// exist.
    /// </summary>
    void Start() {
        _instance = this;
        _loadingTextColor = loadingText.color;
        _loadingTextShadowColor = loadingText.GetComponent<UnityEngine.UI.Shadow>().effectColor;
        _initialBookPosition = transform.position;
        _ui = GameObject.Find("UI Root").GetComponent<MenuUI>();
        UI.FadeIn(null);
        _initialLightIntensity = mainLight.intensity;
        PlayAnimation("Wait", null, 1);
        MenuUI.canSwitchMode = false;

        // The sandbox book hides all stamps; see Update.
        _showingSandboxBook = The.ZenMode;
        if (_showingSandboxBook) {
            SetSandboxTextures();
        } else {
            SetClassicTextures();
        }

        CreateBook();
        
        for(int i = 0; i < _seasonObjects.Count; i++) {
            string[] paths = new string[] {
                "Next00{0}",
                "Prev00{0}",
                "Title00{0}"
            };
            foreach (var path in paths) {
                // Season i uses "Next001" and so on, 1-based; if the object has children, its
                // first child replaces it.
                var obj = GameObject.Find(string.Format(path, i + 1));
                foreach (Transform child in obj.transform) {
                    obj = child.gameObject;
                    break;
                }
                // Only objects with a Renderer are driven by the page visibility.
                if (obj.GetComponent<Renderer>() != null) {
                    _seasonObjects[i].Add(obj);
                }
            }
        }

        // The book opens after the 1.5 s fade-in; the music starts at 2.2 s.
        Invoke("ShowFirstPage", 1.5f);
        Invoke("StartMusic", 2.2f);
        gameObject.name = MenuController.NAME;
        // Ignoring listener volume keeps this source at its own volume when OnSoundVolumeChanged
        // changes AudioListener.volume.
        GetComponent<AudioSource>().ignoreListenerVolume = true;
        GetComponent<AudioSource>().volume = Settings.SoundVolume;
        The.Game = null;
        Settings.MusicVolumeChanged += OnMusicVolumeChanged;
        Settings.SoundVolumeChanged += OnSoundVolumeChanged;
    }

    void OnDestroy() {
        Storage.EndSession();
        Settings.MusicVolumeChanged -= OnMusicVolumeChanged;
        Settings.SoundVolumeChanged -= OnSoundVolumeChanged;
    }

    void Update() {
        // During the first 2.1 s the light, table sprite and loading text fade in along
        // lightAnimation; the text starts at 25% of its colour.
        if (Time.timeSinceLevelLoad < 2.1f) {
            float factor = lightAnimation.Evaluate(Time.timeSinceLevelLoad);
            mainLight.intensity = _initialLightIntensity * factor;
            tableOn.color = new Color(1, 1, 1, factor);

            loadingText.color = Color.Lerp(Color.black, _loadingTextColor, 0.25f + 0.75f * factor);
            loadingText.GetComponent<UnityEngine.UI.Shadow>().effectColor = Color.Lerp(Color.black, _loadingTextShadowColor, 0.25f + 0.75f * factor);
        }
        if (GetComponent<Animation>().IsPlaying(_currentAnimationName)) {
            var anim = GetComponent<Animation>()[_currentAnimationName];
            var animRange = _animationRanges[_currentAnimationName];
            // Converts clip progress to a timeline frame: halfway through "1to2" (60–90) is frame
            // 75.
            int frame = Mathf.RoundToInt(animRange.from + (animRange.to - animRange.from) * anim.normalizedTime);
            for (int i = 0; i < _seasonObjects.Count; i++) {
                var show = IsSeasonVisible(i, frame);
                var objects = _seasonObjects[i];
                for (int j = 0; j < objects.Count; j++) {
                    var obj = objects[j];
                    // Objects named "Stamp" stay hidden in the sandbox book even on a visible
                    // page.
                    obj.SetActive(show && (!_showingSandboxBook || obj.name != "Stamp"));
                }
            }
        }
    }

    /// <summary>
    /// Switches the source to the music clip and the music volume; until then it uses the sound
    /// volume set in Start.
    /// </summary>
    void StartMusic() {
        GetComponent<AudioSource>().clip = music;
        GetComponent<AudioSource>().loop = true;
        GetComponent<AudioSource>().volume = Settings.MusicVolume;
        GetComponent<AudioSource>().Play();
    }

    void OnMusicVolumeChanged() {
        GetComponent<AudioSource>().volume = Settings.MusicVolume;
    }

    void OnSoundVolumeChanged() {
        AudioListener.volume = Settings.SoundVolume;
    }

    void ShowFirstPage() {
        // Season choice: a level with new bonuses wins. Otherwise, on first launch, the last
        // available season is used. Otherwise the last played season is reopened. levelIndex
        // stays -1 until a level with new bonuses is found, so the outer loop runs through every
        // season until then.
        int seasonIndex = lastPlayedSeason;
        int levelIndex = -1;
        for (int i = 0; i < seasonsCount; i++) {
            for (int j = 0; j < _levels[i].Count; j++) {
                var level = _levels[i][j];
                if (level.newBonusesPassed.Count > 0) {
                    seasonIndex = i;
                    levelIndex = j;
                    break;
                } else if (lastPlayedSeason < 0 && level.available) {
                    seasonIndex = i;
                }
            }
            if (levelIndex >= 0) {
                break;
            }
        }
        PlayOpenBookAnimation(seasonIndex);
    }

    /// <summary>
    /// Swap sequence: close, slide the book out 2 units right, swap materials for the current mode,
    /// drop it in from 1 unit above, play the put sound, wait 0.5 s, then reopen the same season.
    /// </summary>
    public void SwapBooks() {
        MenuUI.canSwitchMode = false;
        audioSource.PlayOneShot(tumbler);
        PlayAnimation("Close" + _currentSeason, SwapBooksClosed, 2 + _currentSeason);
    }

    void SwapBooksClosed() {
        MenuUI.canSwitchMode = false;
        audioSource.PlayOneShot(bookMove);
        Tweener.Start(0.3f, MoveOutBookTweener, Tweener.CubicEaseIn);
    }

    /// <summary>
    /// When the last step arrives, the materials are swapped while the book is out of place, and
    /// the drop-in tween starts.
    /// </summary>
    void MoveOutBookTweener(float t, Tweener.Info info) {
        transform.position = _initialBookPosition + Vector3.right * t * 2;
        if (info.last) {
            if (The.ZenMode) {
                SetSandboxTextures();
            } else {
                SetClassicTextures();
            }
            Tweener.Start(0.5f, MoveInBookTweener, Tweener.CubicEaseIn);
        }
    }

    void MoveInBookTweener(float t, Tweener.Info info) {
        // Set again on every step so switching stays blocked throughout the drop-in.
        MenuUI.canSwitchMode = false;
        transform.position = _initialBookPosition + Vector3.up * (1 - t);
        if (info.last) {
            audioSource.PlayOneShot(bookPut);
            Tweener.Delay(0.5f, BookMovedIn);
        }
    }

    void BookMovedIn(float t) {
        PlayOpenBookAnimation(_currentSeason);
    }

    /// <summary>
    /// Also updates _showingSandboxBook, which Update reads to decide whether stamps are hidden.
    /// </summary>
    void SetClassicTextures() {
        foreach (var mesh in coverMeshes) {
            mesh.material = classicCoverMaterial;
        }
        foreach (var mesh in pageMeshes) {
            mesh.material = classicPageMaterial;
        }
        _showingSandboxBook = false;
    }

    void SetSandboxTextures() {
        foreach(var mesh in coverMeshes) {
            mesh.material = sandboxCoverMaterial;
        }
        foreach(var mesh in pageMeshes) {
            mesh.material = sandboxPageMaterial;
        }
        _showingSandboxBook = true;
    }

}
