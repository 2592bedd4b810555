/*
 * Runs a level built around scripted special trains and a rocket. While the game is neither paused
 * nor in free play, Update spawns each configured train once its level time is reached, builds its
 * wagons, puts it on the rails at the start point, and passes the notifier the special-train year
 * nearest the current year. Each arriving special train, reported through TrainRecieved, moves the
 * rocket one animation stage on. The last arrival starts the launch, and Update then ends the
 * level with victory once the rocket animation stops.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaikonurLevel : MonoBehaviour
{
    [System.Serializable]
    public class SpecialTrainInfo
    {
        public float time;
        public Departator departator;
        public Depot destination;
        public int typeIndex;
        public List<VagonType> vagonsType;
        public float reward;
        [HideInInspector]
        public bool scheduled;
    }

    public List<SpecialTrainInfo> specialTrains;
    public GameObject rocket;
    public AudioSource rocketSoundSource;
    public AudioClip rocketSound;
    public ParticleSystem particles; 
    public CellAligned startPoint;

    public OutOfScreenTrainLimiter notifier;

    int _recievedCount = 0;
    bool _allowWin = false;

    void Start()
    {
        The.Game.TrainRecieved += OnTrainRecieved;
        The.Game.PreventVictory = true;
    }

    void Update()
    {
        if (!The.Game.Paused && !The.Game.FreePlay)
        {
            float closestSpecialTrainYear = 0;
            foreach (var info in specialTrains)
            {
                // A train's time becomes a game year: with startYear 1950, yearLength 60 and time
                // 120, the year is 1952. The search starts from year 0, so any real year wins the
                // first comparison, and trains already spawned still count.
                float year = The.Game.Config.startYear + info.time / The.Game.Config.yearLength;
                if (Mathf.Abs(The.Game.Year - year) < Mathf.Abs(The.Game.Year - closestSpecialTrainYear))
                    closestSpecialTrainYear = year;

                // The scheduled flag makes each entry spawn exactly once.
                if (!info.scheduled && The.Game.LevelTime >= info.time)
                {
                    info.scheduled = true;

                    var trainObject = TrainFactory.Create(info.typeIndex);
                    var train = trainObject.GetComponent<Train>();
                    train.descriptor = new Departator.DepartureDescriptor();
                    train.descriptor.destination = info.destination;
                    train.descriptor.typeIndex = info.typeIndex;
                    train.descriptor.vagonTypes = info.vagonsType;
                    train.descriptor.reward = info.reward;
                    train.descriptor.rewardPart = 1;
                    train.descriptor.advancedTrain = false;
                    // A nonzero id is what makes OnTrainRecieved count this train's arrival.
                    train.descriptor.specialTrainId = 1;

                    train.Train = train;
                    // Each wagon links to the current tail, so the wagons follow the locomotive in
                    // list order.
                    Vagon endVagon = train;
                    foreach (VagonType vagonType in info.vagonsType)
                    {
                        var vagon = VagonFactory.Create(vagonType);
                        var vagonComponent = vagon.GetComponent<Vagon>();
                        vagonComponent.LinkToVagon(endVagon);
                        endVagon = vagonComponent;
                        vagonComponent.Train = train;
                    }

                    // The path starts at the first cell under the start point and heads toward
                    // that cell's southern neighbour.
                    var firstCell = It.First<Cell>(The.Game.World.GetAffectedCells(startPoint.gameObject));
                    train.PutOnRails(firstCell.GetPath(firstCell.GetSibling(Compass.S)));
                    train.index = The.Game.TrainIndex;
                    ++The.Game.TrainIndex;
                }
            }

            notifier.nextTrainYear = closestSpecialTrainYear;

            // Victory waits for the launch animation to finish and is never declared here in zen
            // mode.
            if (_allowWin && !rocket.GetComponent<Animation>().isPlaying &&
                !The.ZenMode)
            {
                The.Game.EndWithVictory(false);
            }
        }
    }

    void OnTrainRecieved(bool advanced, GameObject depot, int specialTrainId)
    {
        if (specialTrainId == 0)
            return;

        ++_recievedCount;
        // Arrivals 1 to n−1 play the stage named by the count, for example "stage2" on the second
        // arrival. The n-th arrival starts the launch instead, and the rocket's final stage plays
        // three seconds later.
        if (_recievedCount == specialTrains.Count)
        {
            The.Game.SpeedMultiplier = 1;
            rocketSoundSource.PlayOneShot(rocketSound);
            particles.gameObject.SetActive(true);
            Tweener.Delay(3, PlayRocketAnimation);
            SteamStats.RocketLaunched();
        }
        else
        {
            rocket.GetComponent<Animation>().Play("stage" + _recievedCount);
        }
    }

    void PlayRocketAnimation(float t)
    {
        rocket.GetComponent<Animation>().Play("stage" + _recievedCount);
        _allowWin = true;
    }
}
