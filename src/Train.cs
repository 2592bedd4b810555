/*
 * Drives a head Vagon and its chain of followers along a linked list of CellPath segments, with
 * the front segment first. PutOnRails registers the train and starts it. Each FullUpdate ramps
 * _velocity, advances the head in Move and places the followers. Reaching a dead end inside a
 * depot leads to Receive; any other dead end or an unbuilt rail leads to Crash.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Train : Vagon {
	private const float VAGON_CONNECTOR_LENGTH = 0.1f;

	public AudioClip departureSound;
	public AudioClip breakesSound;

	public float maxSpeed = 2;
	public float acceleration =0.1f;
	public float breakes =0.3f;

	private bool _effectsEnabled = true;

   [HideInInspector]
   public Departator.DepartureDescriptor descriptor;

	[HideInInspector]
	public int index;

	private Vector3 _originalPivotOffset;
	/// <summary>
	/// First holds the head's segment and later nodes lie behind it; Move keeps at most 20.
	/// </summary>
	LinkedList<CellPath> _path = new LinkedList<CellPath>();

	private float _velocity;

	private bool _recieved;
	private float _targetSpeed = 0;
	private bool _autoReverse;
	private bool _reverseAfterStop;
	private bool _leftDepot;

	public Depot Destination {
		get { return descriptor.destination; }
	}

	/// <summary>
	/// Floored to whole hundreds: reward 4567 at share 0.8 gives floor(36.536)=36, so 3600.
	/// </summary>
	public int Reward {
		get { return Mathf.FloorToInt(_reward*_rewardPart*0.01f) * 100; }
	}

	public bool AutoReverse {
		get { return _autoReverse; }
	}

	public int TypeIndex {
		get { return descriptor.typeIndex; }
	}

	public float Velocity {
		get { return _velocity; }
	}

	public bool Recieved {
		get { return _recieved; }
	}

	public IEnumerable<VagonType> Vagons {
		get {
			return descriptor.vagonTypes;
		}
	}

	public bool AdvancedTrain {
		get {
			return descriptor.advancedTrain;
		}
	}

	public int SpecialTrainId {
		get {
			return descriptor.specialTrainId;
		}
	}

	private float _reward {
		get { return descriptor.reward; }
		set { descriptor.reward = value; }
	}

	private float _rewardPart {
		get { return descriptor != null ? descriptor.rewardPart : 1.0f; }
		set { if(descriptor != null) descriptor.rewardPart = value; }
	}

	private float SPEED_MUTIPLIER {
		get {
			return The.Game.SpeedMultiplier * Time.deltaTime * 0.8f;
		}
	}

	private float _originalSoundVolume;

	private TrainUI _ui;
	public TrainUI ui {
		get { return _ui; }
	}

	// Use this for initialization
	void Awake() {
		_originalPivotOffset = pivotOffset;
		_originalSoundVolume = GetComponent<AudioSource>().volume;
	}

	protected override void Start() {
		base.Start ();
		EnableEffects = false;
	}

	/// <summary>
	/// Clears the per-run state, unregisters the train and recycles its UI, so the next PutOnRails
	/// starts from scratch.
	/// </summary>
	protected override void Stop() {
		base.Stop ();
		_velocity = 0;
		_recieved = false;
		_targetSpeed = 0;
		_reverseAfterStop = false;
		_leftDepot = false;
		_path.Clear();
		_effectsEnabled = true;
		pivotOffset = _originalPivotOffset;

		The.Game.Trains.Remove(this);

		if(ui) {
			Pool.Recycle(ui.gameObject);
			_ui = null;
		}
	}

	void OnDestroy() {
		Stop();
	}

	public UniqueList<Cell> AffectedCells {
		get {
			UniqueList<Cell> cells = new UniqueList<Cell>();

			for(Vagon vagon = this; vagon != null; vagon = vagon.Next) {
				if(!vagon.Hidden) {
					var vagonCells = The.Game.World.GetAffectedCells(vagon.gameObject);
					cells.AddRange(vagonCells);
				}
			}

			return cells;
		}
	}

	/// <summary>
	/// pos is the vagon's distance along the current node; a negative value steps back one node and
	/// adds that node's length. With _position 0.3 and a head length of 1, the second vagon is at
	/// -0.8, which becomes 1.2 on a node of length 2, so u = 0.6.
	/// </summary>
	private void UpdateVagonPositions() {
		var current = _path.First;
		float pos = _position;
		for(Vagon vagon = this; vagon != null; vagon = vagon.Next)
		{		
			while(current != null && pos < 0) {
				current = current.Next;
				if(current != null) pos += current.Value.Trajectory.Length;
			}

			//out of rails
			if(current == null) break;

			float u = pos/current.Value.Trajectory.Length;
			vagon.SetPosition(current.Value.Trajectory.GetPoint(u), current.Value.Trajectory.GetForward(u));

			pos -= vagon.length + VAGON_CONNECTOR_LENGTH;
		}
	}

	/// <summary>
	/// Crossing the end of the front segment carries the overshoot onto its successor, at most one
	/// segment per frame.
	/// </summary>
	private void Move() {
		if(_path.Count > 0) {
			var first = _path.First.Value;
			float newPos = _position + _velocity * SPEED_MUTIPLIER;
			var next = first;

			if(newPos > first.Trajectory.Length) {
				next = first.GetNext();

				if(next != null) {
					newPos -= first.Trajectory.Length;
				}
			}

			// When the head has not crossed the end, next equals first, so an unbuilt current rail
			// also stops the train. A dead end counts as arrival only inside a depot the train has
			// already left.
			if(next == null || (!next.Rail.Built && !next.Rail.Arrow)) {
				var depot = first.Cell.Depot;
				if(depot != null && LeftDepot) {
					Receive ();
					return;
				}

				Crash(null, null);
				return;
			}

			if(first != next && next != null) {
				_path.AddFirst(next);
				if(_path.Count > 20) _path.RemoveLast();

				// If the entered segment is not the primary trajectory in either direction, the
				// switch flips to match the route taken.
				if(next.Cell.RailPair.CanSwap && (!next.Cell.RailPair.Primary.Equals(next.Trajectory) && !next.Cell.RailPair.Primary.Equals(next.Trajectory.GetReversed()))) {
					next.Cell.RailPair.Used = false;
					next.Cell.RailPair.Swap();
				}
			}

			_position = newPos;
		}
	}

	/// <summary>
	/// Runs one update straight away so the vagons are placed at once; a UI is taken from the pool
	/// only if none is attached.
	/// </summary>
	public void PutOnRails(CellPath path) {
		if(!The.Game.Trains.Contains(this)) {
			The.Game.Trains.Add(this);
		}

		_position = 0;
		_path.AddLast(path);
		Resume();
		FullUpdate();

      if (!ui) {
         var uiGo = Pool.Create<GameObject>(UIRoot.instance.trainUiPrefab.gameObject);
         uiGo.transform.SetParent(UIRoot.instance.iconsLayer, false);
         _ui = uiGo.GetComponent<TrainUI>();
      }

		ui.Train = this;

		if(LevelSettings.isNight) {
			AddLight();
		}
	}

	/// <summary>
	/// Velocity steps toward the target without overshooting it, and a pending reverse runs only
	/// once the two are equal. While braking, the volume follows speed: velocity 1 of maxSpeed 2
	/// gives 0.51 of the original volume.
	/// </summary>
	protected override void FullUpdate() {
		float relativeSpeed = _velocity / maxSpeed * The.Game.SpeedMultiplier;

		if(_targetSpeed != 0) {
			GetComponent<AudioSource>().volume = _originalSoundVolume;
		}

		if(_targetSpeed > _velocity) {
			_velocity = Mathf.Min(_velocity + acceleration * SPEED_MUTIPLIER, _targetSpeed);
		} else if(_targetSpeed < _velocity) {
			_velocity = Mathf.Max(_velocity - breakes * SPEED_MUTIPLIER, _targetSpeed);
			GetComponent<AudioSource>().volume = _originalSoundVolume*(relativeSpeed+0.01f);
		}
		else if(_reverseAfterStop) {
			DoReverse();
			Resume();
		}

		//handle animations
		if(GetComponent<Animation>() != null) {
			foreach(AnimationState state in GetComponent<Animation>()) {
				state.speed = The.Game.Paused?0.0f:relativeSpeed;
			}
		}

		bool effectsEnabled = !_crashed;
		if(_path.Count > 0) {
			//handle smoke trail
			effectsEnabled &= !_path.First.Value.Cell.disableTrainEffects;
		}
		EnableEffects = effectsEnabled;

		if(!_crashed) {
			//move the vagons
			Move();
			//update vagons positions
			UpdateVagonPositions();
		}

		//update construction cost and other stuffies
		base.FullUpdate();
	}

	protected override void Update() {
		base.Update();

		if(The.Game.Paused) {
			//handle animations
			if(GetComponent<Animation>() != null) {
				foreach(AnimationState state in GetComponent<Animation>()) {
					state.speed = 0;
				}
			}
			GetComponent<AudioSource>().volume = 0;
		}
	}

	protected void FixedUpdate () {
		if(!The.Game.Paused) {
			_rewardPart = Mathf.Max( 0, _rewardPart-The.Game.TimeDelta*The.Game.Config.penaltyMoving);
		}
	}

	/// <summary>
	/// Removes one vagon per call. The first follower is unlinked and recycled, the head moves back
	/// by its length, and front segments are dropped until the position is non-negative. The next
	/// Move past the end calls Receive again, and the delivery is settled only once the head is
	/// alone.
	/// </summary>
	private void Receive () {
		_recieved = true;
		RemoveUI();
		var cellPath = _path.First.Value;

		//animated changing train shape
		pivotOffset = _originalPivotOffset + Vector3.down*2.0f;

		if(Next == null) {
			Pool.Recycle(gameObject);

			The.Game.Trains.Remove(this);

			var depot = cellPath.Cell.Depot;
			descriptor.visitedDepots.Add(depot);
			if(descriptor.visitedDepots.Count == 8) {
				SteamStats.Visit8Depots();
			}

			// In zen mode no money is paid and the subsidy uses the raw reward. A wrong depot
			// re-departs the descriptor if that depot has a Departator.
			if(Destination == depot) {

				var nonProfit = depot.GetComponent<NonProfitDepot>();

				//give money to player
				if(!The.ZenMode && !nonProfit) {
					The.Game.Money.Change(Reward, depot.gameObject.transform.position);
					The.Game.Income(Reward);
				}

				if(!nonProfit) {
					int subsidyMoney = The.ZenMode ? (int)_reward : Reward;
					The.Game.CityManager.ApplySubsidy(depot, subsidyMoney);

					//sound
					CommonAudio.TrainReceived();

					//count total received trains
					The.Game.DeliveredTrains++;

					//fire callback
					if(The.Game.TrainRecieved != null) The.Game.TrainRecieved(AdvancedTrain, depot.gameObject, SpecialTrainId);
					The.Game.LastReceivedTrainIndex = index;

					SteamStats.TrainDelivered();
				}
			} else {

				//give train to correct city
				var departator = depot.GetComponent<Departator>();
				if(departator != null) {
					departator.Depart(descriptor);
				}

				if(The.Game.TrainArrivedWrongCity != null) {
					The.Game.TrainArrivedWrongCity();
				}

				SteamStats.WrongCity();
			}

			return;
		} else {
			var next = Next;
			_next = next.Next;
			if(_next != null) _next.LinkToVagon(this);
			_position -= next.length;

			Pool.Recycle(next.gameObject);

			while(_position < 0) {
				_path.RemoveFirst();
				_position += _path.First.Value.Trajectory.Length;
			}
		}
	}

	/// <summary>
	/// Repeats the backward walk to find the node under the tail, then measures the new head
	/// position from that node's far end. The list is rebuilt back toward the old head with each
	/// segment reversed. This relies on the tail still lying on a stored segment, which CanReverse
	/// checks.
	/// </summary>
	void DoReverse() {
		var current = _path.First;
		float pos = _position;
		for(Vagon vagon = this; vagon != null; vagon = vagon.Next) {
			vagon.preventCollisionForOneFrame = true;
			while(current != null && pos < 0) {
				current = current.Next;
				if(current != null) {
					pos += current.Value.Trajectory.Length;
				}
			}
			
			//out of rails
			if(current == null) break;
			
			pos -= vagon.length + VAGON_CONNECTOR_LENGTH;
		}

		_position = current.Value.Trajectory.Length - pos;

		//reverse cell path
		var reverted = new LinkedList<CellPath>();
		while(current != null) {
			reverted.AddLast(current.Value.GetReversed());
			current = current.Previous;
		}
		_path = reverted;

		_reverseAfterStop = false;
		_autoReverse = false;
	}

	/// <summary>
	/// The fee is Max(reward, 3000)/300 rounded, times 100, so a reward of 4500 costs 1500 and any
	/// reward up to 3000 costs 1000.
	/// </summary>
	protected override void Crash (Train other, Megatrain megatrain) {
		if(!_crashed) {

			RemoveUI();
         if (!The.ZenMode) {
            //additional fee fo crash			
            int fee = Mathf.RoundToInt(Mathf.Max(_reward, 3000) / 300) * 100;
            The.Game.Money.Change(-fee, transform.position);
         }
			_reward = _rewardPart = 0;
			
			if(!The.ZenMode) {
				// A train crashing alone breaks the first of its cells that has rails. Otherwise
				// it finds the closest pair of cells by squared grid distance and breaks one of
				// the two at random.
				if(other == null && megatrain == null) {
					var cells = AffectedCells;
					for(int i=0; i<cells.Count; i++) {
						var cell = cells[i];
						if(cell.RailPair.Mask != 0) {
							//break only rails if crashed into himself
							cell.BreakRails(true, false);
							break;
						}
					}
				} else {
					Cell closest = null;
					Cell closest2 = null;
					float minDist = System.Single.MaxValue;
					
					//find the closest cells
					var otherCells = other ? other.AffectedCells : The.Game.World.GetAffectedCells(megatrain.gameObject);
					for(int i=0; i<otherCells.Count; i++) {
						var c = otherCells[i];
						var selfCells = AffectedCells;
						for(int i2=0; i2<selfCells.Count; i2++) {
							var c2 = selfCells[i2];
							
							int dX = c.X-c2.X;
							int dY = c.Y-c2.Y;
							int dist = dX*dX + dY*dY;
							
							if(dist < minDist) {
								minDist = dist;
								closest = c;
								closest2 = c2;
							}
						}
					}
					
					//remove the rails of the train(s)
					Cell selectedCell = null;
					if(closest != null && closest2 != null) {
						selectedCell = (Random.value < 0.5f)?closest:closest2;
					} else if(closest != null) {
						selectedCell = closest;
					} else {
						selectedCell = closest2;
					}
					
					if (selectedCell != null)
						selectedCell.BreakRails(true, false);
				}
			}
			
			base.Crash(null, megatrain);

			if(The.Game.TrainCrashed != null) {
				The.Game.TrainCrashed(this);
			}

			The.Game.TrainsCrashed++;
	
			//disable effects
			EnableEffects = false;
			GetComponent<AudioSource>().Stop();

			//disable animation
			if(GetComponent<Animation>() != null) {
				GetComponent<Animation>().Stop();
			}      		

			SteamStats.TrainCrashed();

			if(other == this) {
				SteamStats.TrainCrashedItself();
			}
		}
	}

	private void RemoveUI() {
		if(ui) {
			Pool.Recycle(ui.gameObject);
			_ui = null;
		}
	}

	public void StopTrain() {
		if(_targetSpeed > 0) {
			GetComponent<AudioSource>().PlayOneShot(breakesSound);
		}
		_targetSpeed = 0;
	}

	public void Reverse() {
		_reverseAfterStop = true;
		StopTrain();
	}

	public void Resume() {
		_targetSpeed = maxSpeed;
		CommonAudio.PlaySound(departureSound);
	}
	
	void LateUpdate () {
	}
	
	/// <summary>
	/// Only particle systems on direct children are toggled. Because _effectsEnabled starts true,
	/// Start really does switch them off.
	/// </summary>
	bool EnableEffects {
		set {
			if(value == _effectsEnabled) return;
			
			_effectsEnabled = value;
			//walk through the direct children and enable emission for any particle effects
			foreach(Transform t in gameObject.transform) {
				ParticleSystem system = t.GetComponent<ParticleSystem>();
				if(system != null) {
					system.enableEmission = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Latches to true the first time no cell under the head holds a depot; Stop clears the latch.
	/// </summary>
	public bool LeftDepot {
		get {
			if(_leftDepot) return true;

			var cells = The.Game.World.GetAffectedCells(gameObject);
			foreach(var cell in cells) {
				if(cell.Depot != null) {
					return false;
				}
			}

			_leftDepot = true;
			return _leftDepot;
		}
	}

	public bool CanReverse {
		get {
			var current = _path.First;
			float pos = _position;
			for(Vagon vagon = this; vagon != null; vagon = vagon.Next) {
				while(current != null && pos < 0) {
					current = current.Next;
					if(current != null) {
						pos += current.Value.Trajectory.Length;
					}
				}
				
				//out of rails
				if(current == null) break;
				
				pos -= vagon.length + VAGON_CONNECTOR_LENGTH;
			}
			
			return current != null;
		}
	}

	/// <summary>
	/// In a city cell, control also requires the train to be stopped.
	/// </summary>
	public bool ControlAvailable {
		get {
			return _velocity <= _targetSpeed && !_reverseAfterStop && _path.Count > 0 && (_path.First.Value.Cell.City == null || _velocity == 0.0f) && LeftDepot && !AutoReverse;
		}
	}

	public bool Paused {
		get { return _targetSpeed == 0; }
	}

	public float rewardChangeTime {
		get { return RewardChangeTime(_reward * _rewardPart, Reward); }
	}

	/// <summary>
	/// exRem is the part above the rounded reward as a fraction of 100: 3650 against 3600 gives
	/// 0.5, passed as 1-0.5/0.9 ≈ 0.44.
	/// </summary>
	public static float RewardChangeTime(float reward, int rounded) {
		float exRem = (reward - rounded) * 0.01f;
		if(exRem > 0.9f) {
			exRem = Tweener.ExpoEaseIn( (exRem-0.9f)/0.1f, 0f, 1f, 1f);
		} else {
			exRem =  Tweener.ExpoEaseIn( 1f - exRem/0.9f, 0f, 1f, 1f);
		}
		return exRem;
	}

	public int Dir {
		get {
			if(_path.Count > 0) {
				return _path.First.Value.Cell.DirectionToCell(_path.First.Value.NextCell);
			}
			return 0;
		}
	}
	
	GameObject lights;
	
	void AddLight() {
		if(lights == null) {
			lights = new GameObject();
			var light = lights.AddComponent<Light>();
			light.type = LightType.Spot;
			light.range = 8.0f;
			light.spotAngle= 92;
			light.intensity = 1.9f;
			light.shadows = LightShadows.None;
			light.color = new Color32(255,198,96,255);
			lights.transform.SetParent(transform, false);
			lights.transform.localPosition = Vector3.down * length * 0.25f + Vector3.forward * 0.67f;
			lights.transform.localEulerAngles = new Vector3(43.7f, 180, 180);
		}
	}
}
