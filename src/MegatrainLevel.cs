/*
 * Sends one train at a time along a curve from start to end. Once the game year reaches the next
 * entry in years, a pooled train is created, moved across over timeToCrossLevel of game time, then
 * destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MegatrainLevel : MonoBehaviour
{
	public Transform start;
	public Transform end;
	public GameObject trainPrefab;
	public OutOfScreenTrainLimiter notifier;
	public float timeToCrossLevel = 10f;
	public List<float> years;

	public float Progress { get { return progress; } }

	BSpline spline;
	GameObject train;
	int nextYear = 0;
	float progress;
	
	
	void Start()
	{
		spline = new BSpline(start.position, Vector3.Lerp(start.position, end.position, 0.5f), end.position);
	}
	
	void Update()
	{
		if (!The.Game.Paused)
		{
			if (train == null || !train)
			{
				if (nextYear < years.Count)
				{
					float year = years[nextYear];
					if (year <= The.Game.Year)
					{
						nextYear++;
						train = Pool.Create(trainPrefab);
						progress = 0;
					}
				}
			}
			
			if (train != null && train)
			{
				train.transform.position = spline.GetPoint(progress);
				progress += The.Game.TimeDelta / timeToCrossLevel;
				if (progress >= 1)
				{
					UnityEngine.Object.Destroy(train);
					train = null;
				}
			}
		}
		
		// This runs even while paused, so the notifier always holds the year of the next train not
		// yet sent.
		if (notifier != null && nextYear < years.Count) notifier.nextTrainYear = years[nextYear];
	}
}
