/*
 * Plays level-timed animations and sends scripted trains. FixedUpdate picks the Animation clip for
 * the current share of level time. It also walks trainSpawnYears in order, tells the notifier the
 * next year and calls Depart once the game year reaches it. Depart builds a train of the
 * configured type with a random number of identical wagons and picks a random depot without a
 * DelayedObject. It then sets the reward, chains the wagons behind the train and puts it on rails
 * from startCell towards the east cell.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class YamatoLevel : MonoBehaviour
{
    public int animationsCount;
    public CellAligned startCell;
    
    public int trainTypeIndex;
    public VagonType vagonType;
    public Depot[] destinations;
    
    public float[] trainSpawnYears;
    public OutOfScreenTrainLimiter trainNotifier;
    
   	int currentAnimationIndex = -1;
   	
   	int yearIndexAwaiting;
   	
	void FixedUpdate()
    {
        if (animationsCount > 0)
        {
        	int animIndex = Mathf.FloorToInt(animationsCount * The.Game.LevelTime / The.Game.Config.levelLength);
        	if (animIndex != currentAnimationIndex)
            {
            	currentAnimationIndex = animIndex;
            	string name = "Wait";
            	if (animIndex > 0) name = "Clip" + (animIndex - 1);
            	Animation anim = GetComponent<Animation>();
            	if (anim[name])
                {
            		anim.clip = anim[name].clip;
            		anim.Play();
            	}
            }
        }
        
        // At most one train departs per call, so years that have already passed are caught up one
        // step at a time.
        if (yearIndexAwaiting < trainSpawnYears.Length)
        {
        	float year = trainSpawnYears[yearIndexAwaiting];
        	trainNotifier.nextTrainYear = year;
        	if (year <= The.Game.Year)
            {
        		yearIndexAwaiting++;
        		Depart();
        	}
        }
    }

	bool NotDelayed(Depot depot) { return !depot.GetComponent<DelayedObject>(); }
	
	void Depart()
    {
    	GameObject trainObject = TrainFactory.Create(trainTypeIndex);
    	Train train = trainObject.GetComponent<Train>();
    	
    	TrainFactory.Descriptor descriptor = TrainFactory.GetDescriptor(trainTypeIndex);
    	// The upper bound of an integer Random.Range is exclusive, so adding 1 makes maxVagons
    	// possible.
    	int vagonsCount = UnityEngine.Random.Range(descriptor.minVagons, descriptor.maxVagons + 1);
    	var vagons = new List<VagonType>(vagonsCount);
    	while (vagons.Count < vagonsCount) vagons.Add(vagonType);
    	
    	var filteredDepots = It.Filter(destinations, NotDelayed);
    	var destination = filteredDepots[UnityEngine.Random.Range(0, filteredDepots.Count)];
    	
    	// For example, a price of 100 with three wagons at a vagonPrice of 20 gives 160.
    	float reward = descriptor.price + vagonsCount * VagonFactory.vagonPrice;
    	
    	train.descriptor = new Departator.DepartureDescriptor
        {
    		destination = destination,
    		typeIndex = trainTypeIndex,
    		vagonTypes = vagons,
    		reward = reward,
    		rewardPart = 1f,
    		advancedTrain = false
    	};
    	
    	train.Train = train;
    	Vagon prev = train;
    	foreach (var v in vagons)
        {
    		var vagonObject = VagonFactory.Create(v);
    		var vagon = vagonObject.GetComponent<Vagon>();
    		// Each wagon links to the one before it, starting with the train itself.
    		vagon.LinkToVagon(prev);
	    	prev = vagon;
    		vagon.Train = train;
    	}
    	
    	Cell startCellRef = It.First(The.Game.World.GetAffectedCells(startCell.gameObject));
    	train.PutOnRails(startCellRef.GetPath(startCellRef.GetSibling(Dir.East)));
    	
    	train.index = The.Game.TrainIndex;
    	The.Game.TrainIndex++;
    }
}
