/*
 * Runs train dispatch for one depot. Start registers the depot in The.Game.Departators and creates
 * its CityUI icon; in Zen mode a depot carrying a DelayedObject registers only through Spawn.
 * ScheduleTrain builds a DepartureDescriptor (vagon types, reward) and stores it as
 * currentDeparture. A second one arriving while a train waits goes to queuedDeparture and starts a
 * 5 s countdown. FixedUpdate decays the waiting train's reward. Once the countdown expires and no
 * train stands on the depot's cells, it departs the current train and promotes the queued one.
 * Depart instantiates the locomotive and vagons and puts them on the depot's StartPath.
 */
using UnityEngine;
using System.Collections.Generic;
using Unity.Linq;

[RequireComponent(typeof(Depot))]
public class Departator : MonoBehaviour
{
    #region Public events

    public delegate void TrainAction(Train train);

    public delegate void TrainRecieved(bool advancedTrain, GameObject depot, int specialTrainId);

    /// <summary>
    /// Raised when a second departure is queued behind a waiting train and the 5 s countdown
    /// begins.
    /// </summary>
    public It.Action CountdownStarted;

    /// <summary>
    /// Raised when a departure takes the free current slot.
    /// </summary>
    public It.Action Scheduled;

    /// <summary>
    /// Fires BEFORE game.TrainDeparted()
    /// </summary>
    public It.Action Departed;

    #endregion

    #region Properties

    // Ref to be non-Matchable
    public CityUI ui
    {
        get
        {
            return _ui;
        }
    }

    /// <summary>
    /// Null when no train is waiting; TrainWaiting is derived from this.
    /// </summary>
    public Depot SheduledDestination { get { return currentDeparture == null ? null : currentDeparture.destination; } }
    public Depot QueuedDestination { get { return queuedDeparture == null ? null : queuedDeparture.destination; } }

    public bool TrainWaiting { get { return SheduledDestination != null; } }

    /// <summary>
    /// The waiting train's full reward scaled by its remaining share: reward 100 with rewardPart
    /// decayed to 0.6 gives 60.
    /// </summary>
    public float Reward { get { return currentDeparture == null ? 0f : currentDeparture.reward * currentDeparture.rewardPart; } }

    public bool Spawned { get { return _spawned; } }

    public int TrainsDeparted { get { return _trainsDeparted; } }
    public int TrainsTargeted { get { return _trainsTargeted; } }

    public bool NonProfit { get; private set; }

    /// <summary>
    /// False as soon as any cell under the depot has a RailPair marked Used; the loop stops at the
    /// first such cell.
    /// </summary>
    public bool DispatchAllowed
    {
        get
        {
            bool allowed = true;

            var myCells = The.Game.World.GetAffectedCells(gameObject);
            foreach (var myCell in myCells)
            {
                if (myCell.RailPair.Used)
                {
                    allowed = false;
                    break;
                }
            }

            return allowed;
        }
    }

    #endregion

    #region Unity messages

    void Start()
    {
        // Outside Zen mode, and for depots without a DelayedObject, registration is immediate; the
        // rest wait for Spawn.
        if (!The.ZenMode || GetComponent<DelayedObject>() == null)
        {
            RegisterDepartator();
        }

        // add UI
        GameObject uiContainer = Instantiate(UIRoot.instance.cityUiPrefab.gameObject);
        CityUI cityUI = uiContainer.GetComponent<CityUI>();
        cityUI.transform.SetParent(UIRoot.instance.iconsLayer, false);
        _ui = cityUI.GetComponent<CityUI>();
        ui.Departator = this;

        // ScheduleTrain on other depots reads target.NonProfit to skip the reward and force vagon
        // types.
        NonProfit = GetComponent<NonProfitDepot>() != null;
    }

    void RegisterDepartator()
    {
        // A depot joining late starts its counters at the lowest value among registered depots:
        // with existing depots at 3 and 5 departures it starts at 3.
        if (The.Game.Departators.Count > 0)
        {
            _trainsDeparted = The.Game.Departators.Min(GetTrainsDeparted);
            _trainsTargeted = The.Game.Departators.Min(GetTrainsTargeted);
        }

        // Added only after the minimum is taken, so its own zero counters do not pull the minimum
        // down.
        The.Game.Departators.Add(this);
        _spawned = true;
    }

    static int GetTrainsDeparted(Departator departator)
    {
        return departator.TrainsDeparted;
    }

    static int GetTrainsTargeted(Departator departator)
    {
        return departator.TrainsTargeted;
    }

    void FixedUpdate()
    {
        // Zen-mode depots with a DelayedObject poll their spawn condition here, since
        // DelayedObject leaves Departator enabled.
        if (The.ZenMode && !Spawned)
        {
            DelayedObject delay = GetComponent<DelayedObject>();
            if (delay != null)
            {
                if (delay.CanSpawn)
                {
                    Spawn();
                }
            }
        }

        if (!The.Game.Paused)
        {
            // penalty
            if (currentDeparture != null)
            {
                // rewardPart shrinks by TimeDelta * penaltyDepot per step and stops at 0: with
                // penaltyDepot 0.1 and TimeDelta 0.02 it loses 0.002 per step and reaches 0 after
                // 500 steps.
                currentDeparture.rewardPart = Mathf.Max(0, currentDeparture.rewardPart - The.Game.TimeDelta * The.Game.Config.penaltyDepot);
            }

            // fully depart train only when prev train left this depot
            if (_departCountdown && _departAt <= The.Game.LevelTime && !The.Game.Trains.Some(TrainInThisDepot))
            {
                // Cleared before DepartAndShedule so the expired countdown cannot fire again on
                // the next step.
                _departCountdown = false;
                DepartAndShedule();
            }
        }
    }

    private bool CellWithThisDepot(Cell cell)
    {
        return cell.Depot == GetComponent<Depot>();
    }

    private bool TrainInThisDepot(Train train)
    {
        // True when any cell under the train belongs to this depot, i.e. a previous train is still
        // leaving.
        return new List<Cell>(The.Game.World.GetAffectedCells(train.gameObject)).Some(CellWithThisDepot);
    }

    #endregion

    public void Depart()
    {
        Train train = Depart(currentDeparture);
        // Emptying the current slot makes TrainWaiting false, which lets the next ScheduleTrain
        // fill it directly.
        currentDeparture = null;

        // event
        if (Departed != null)
        {
            Departed();
        }
        if (The.Game.TrainDeparted != null)
        {
            The.Game.TrainDeparted(train);
        }
    }

    public void Spawn()
    {
        DelayedObject delay = GetComponent<DelayedObject>();
        if (delay != null)
        {
            // Spawning the group also makes CanSpawn true for the other DelayedObjects sharing
            // groupId; without a DelayedObject, Spawn does nothing.
            if (!The.Game.DelayedObjectSheduler.IsGroupSpawned(delay.groupId))
            {
                The.Game.DelayedObjectSheduler.Spawn(delay.groupId);
            }

            RegisterDepartator();
        }
    }

    #region Schedule

    private void DepartAndShedule()
    {
        // Departing first empties the current slot, so the queued descriptor passed to
        // ScheduleTrain lands there instead of being queued again.
        Depart();

        DepartureDescriptor departure = queuedDeparture;
        queuedDeparture = null;

        ScheduleTrain(departure);
    }

    #endregion

    #region Depart


    /// <summary>
    /// Carries one scheduled train from ScheduleTrain to Depart; rewardPart starts at 1 and is
    /// reduced while the train waits.
    /// </summary>
    public class DepartureDescriptor
    {
        public Depot destination;
        public int typeIndex;
        public List<VagonType> vagonTypes;
        public float reward;
        public float rewardPart;
        public bool advancedTrain;
        public int specialTrainId;

        // pathfinding
        public UniqueList<Depot> visitedDepots = new UniqueList<Depot>();
    }

    public Train Depart(DepartureDescriptor departure)
    {
        // instance
        GameObject TrainRoot = TrainFactory.Create(departure.typeIndex);

        Train train = TrainRoot.GetComponent<Train>();
        train.descriptor = departure; // MUST
        train.Train = train;

        // locomotive side configuration
        Depot depot = gameObject.GetComponent<Depot>();

        // instantiate initial vagons
        Vagon parentVagon = train;
        List<VagonType> departureVagonTypes = new List<VagonType>();
        foreach (VagonType vagonType in departure.vagonTypes)
        {
            GameObject vagonInst = VagonFactory.Create(vagonType);
            Vagon vagon = vagonInst.GetComponent<Vagon>();

            vagon.LinkToVagon(parentVagon);
            parentVagon = vagon;

            vagon.Train = train;

            departureVagonTypes.Add(vagon.vagonType);
        }

        // train reinitialization
        departure.vagonTypes = departureVagonTypes;

        // StartPath is set in Depot.Start, so the depot must have run Start before a train
        // departs.
        train.PutOnRails(depot.StartPath);

        // Every departed train takes the next value of the game-wide TrainIndex counter.
        train.index = The.Game.TrainIndex;
        The.Game.TrainIndex++;

        return train;
    }

    #endregion

    #region Schedule

    /// <summary>
    /// Cached after the first successful search; the search repeats only while it is still null.
    /// </summary>
    Production nearestProduction;

    private bool HasProduction(Cell c)
    {
        return c.City != null && c.City.GetComponent<Production>();
    }


    /// <summary>
    /// With no Production found nearby it always returns UNDEFINED; otherwise it returns the
    /// production's vagonType with probability 0.5. Neighbours are the siblings of all covered
    /// cells, and the first one whose City carries a Production is used.
    /// </summary>
    private VagonType GetRandomVagonType()
    {
        if (nearestProduction == null)
        {
            UniqueList<Cell> affectedCells = The.Game.World.GetAffectedCells(gameObject);

            // aggregate neighborhood cells
            UniqueList<Cell> neighbors = new UniqueList<Cell>();
            foreach (Cell affectedCell in affectedCells)
            {
                List<Cell> siblings = affectedCell.AllSiblings;
                foreach (Cell siblingCell in siblings)
                {
                    neighbors.Add(siblingCell);
                }
            }

            // find nearest Production building
            Cell prodCell = neighbors.Find(HasProduction);
            if (prodCell != null)
            {
                nearestProduction = prodCell.City.GetComponent<Production>();
            }
        }

        VagonType vagonType = VagonType.UNDEFINED;
        // Shedule reward/goods dependency
        if (nearestProduction != null && Random.value < 0.5f)
        {
            vagonType = nearestProduction.vagonType;
        }

        return vagonType;
    }

    public void ScheduleTrain(bool advancedTrain, Departator target)
    {
        // With fewer than two registered depots nothing is scheduled and no event fires.
        if (The.Game.Departators.Count < 2)
        {
            // no destinations
            return;
        }

        Depot destination = target.GetComponent<Depot>();

        // pick proper descriptor
        TrainFactory.Descriptor descriptor;
        if (advancedTrain)
        {
            // MUST be pretty smart
            descriptor = TrainFactory.GetBestTrainForYear(The.Game.Year);
        }
        else
        {
            descriptor = TrainFactory.GetDescriptorForYear(The.Game.Year);
        }

        // Unity's integer Random.Range excludes its upper bound, hence the +1: minVagons 2 and
        // maxVagons 4 yield 2, 3 or 4.
        int numVagons = Random.Range(descriptor.minVagons, descriptor.maxVagons + 1);
        List<VagonType> vagonTypes = new List<VagonType>(numVagons);
        // foreach vagon
        if (target.NonProfit)
        {
            // force initial vagons if necessary
            NonProfitDepot nonProfitTarget = target.GetComponent<NonProfitDepot>();
            // Non-profit targets draw numVagons random entries from requiredVagonType; UNDEFINED
            // draws are skipped, leaving those slots to the fill loop below.
            if (nonProfitTarget.requiredVagonType != null && nonProfitTarget.requiredVagonType.Count > 0)
            {
                for (int i = 0; i < numVagons; i++)
                {
                    VagonType vagonType = nonProfitTarget.requiredVagonType[Random.Range(0, nonProfitTarget.requiredVagonType.Count)];
                    if (vagonType != VagonType.UNDEFINED)
                    {
                        vagonTypes.Add(vagonType);
                    }
                }
            }
        }

        // fill remaining vagons with random vagons
        while (vagonTypes.Count < numVagons)
        {
            // only B-advanced has specific VagonType :(
            vagonTypes.Add(descriptor.forceVagon == VagonType.UNDEFINED ? GetRandomVagonType() : descriptor.forceVagon);
        }

        // calculate price

        float reward = 0;

        // non-profit mode: no reward
        if (!target.NonProfit)
        {
            // Example: price 100 plus 3 vagons at vagonPrice 20 gives 160, and a correction of 1.5
            // for this colour pair makes 240. The correction is looked up by this depot's colour,
            // then the destination's; if either lookup fails the reward stays uncorrected.
            reward = descriptor.price + numVagons * VagonFactory.vagonPrice;

            // reward/cost per world are swapped
            Dictionary<Depot.DepotColor, float> colorCorrection;
            Depot.DepotColor thisColor = GetComponent<Depot>().color;
            float correction;
            if (The.Game.TrainCostCorrection.TryGetValue(thisColor, out colorCorrection) &&
            colorCorrection.TryGetValue(destination.color, out correction))
            {
                reward *= correction;
            }
        }

        // shedule a train...
        ScheduleTrain(destination, descriptor.typeIndex, vagonTypes, reward, advancedTrain, 0);
    }

    private void ScheduleTrain(DepartureDescriptor departure)
    {
        // A second departure while one waits overwrites any earlier queued one and is set to
        // depart 5 s of level time later.
        if (TrainWaiting)
        {
            queuedDeparture = departure;

            // countdown will depart train & shedule next one
            if (CountdownStarted != null)
            {
                CountdownStarted();
            }
            _departAt = The.Game.LevelTime + 5;
            _departCountdown = true;
        }
        else
        {
            currentDeparture = departure;

            // sound
            CommonAudio.TrainScheduled();

            // UI
            if (Scheduled != null)
            {
                Scheduled();
            }
        }

        // Counted when scheduled, including queued departures, not when the train actually leaves.
        _trainsDeparted++;

        Departator nextDepartator = departure.destination.GetComponent<Departator>();
        if (nextDepartator)
        {
            // Only destinations that also carry a Departator have their targeted counter raised.
            nextDepartator._trainsTargeted++;
        }
    }

    // Used from ai/player Rulers
    public void ScheduleTrain(Depot destination, int typeIndex, List<VagonType> vagonTypes, float reward, bool advancedTrain, int specialTrainId)
    {
        // rewardPart starts at 1, so the full reward applies until the penalty in FixedUpdate
        // starts reducing it.
        DepartureDescriptor departure = new DepartureDescriptor();
        departure.destination = destination;
        departure.typeIndex = typeIndex;
        departure.vagonTypes = vagonTypes;
        departure.reward = reward;
        departure.rewardPart = 1;
        departure.advancedTrain = advancedTrain;
        departure.specialTrainId = specialTrainId;

        ScheduleTrain(departure);
    }

    #endregion

    CityUI _ui;
    bool _spawned;

    /// <summary>
    /// Level time at which the countdown allows the queued train to go; read only while
    /// _departCountdown is true.
    /// </summary>
    float _departAt;
    bool _departCountdown;

    DepartureDescriptor currentDeparture;
    DepartureDescriptor queuedDeparture;

    int _trainsDeparted;
    int _trainsTargeted;
}
