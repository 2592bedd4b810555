/*
 * Flies a plane across the map for each scheduled year and bombs a random rail cell. When the game
 * year reaches the next entry in years and no flight is active, it picks a rail whose cell has an
 * AutoRecreateMask of 0, builds two curves that meet above that cell, and spawns the plane.
 * Progress runs from 0 to 2: the first unit follows splineA and the second follows splineB. Past
 * 0.9 one bomb aimed at the cell is dropped from the plane. At 2 the curves are cleared, which
 * allows the next flight.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WWILevel : MonoBehaviour
{
	public Transform startPoint;
	public Transform endPoint;
	public GameObject planePrefab;
	public WWIBomb bombPrefab;
	public float timeToCrossMap = 10f;
	public List<float> years;

	GameObject plane;
	bool bombDropped;
	int nextYear = 0;
	BSpline splineA;
	BSpline splineB;
	float progress;
	Cell bombedCell;
	
	void Update()
    {
        if (!The.Game.Paused)
        {
        	if (nextYear < years.Count && splineA == null)
            {
				float year = years[nextYear];
				if (year <= The.Game.Year)
				{
					var allRails = The.Game.Rails;
					var notBlockedRails = new List<Rail>();
					for (int i = 0; i < allRails.Count; i++)
					{
						if (allRails[i].Cell.RailPair.AutoRecreateMask == 0)
						{
							notBlockedRails.Add(allRails[i]);
						}
					}
					// With no qualifying rail, nextYear stays the same and that year is tried
					// again next frame.
					if (notBlockedRails.Count > 0)
					{
						bombedCell = notBlockedRails[Random.Range(0, notBlockedRails.Count)].Cell;
						
						Vector3 c = bombedCell.Bounds.center, a = startPoint.position, d = endPoint.position;
						c.y = Mathf.Lerp(a.y, d.y, 0.5f);
						
						Vector3 a2 = Vector3.Lerp(a, c, 0.5f), b2 = Vector3.Lerp(c, d, 0.5f);
						
						// Both control points are moved onto one line through c, keeping their
						// distances, so the two curves meet at c with the same direction.
						Vector3 directionTetha = (b2 - a2).normalized;
						float length = (c - a2).magnitude, lengthTeta = (c - b2).magnitude;
						a2 = c - directionTetha * length;
						b2 = c + directionTetha * lengthTeta;
						
						splineA = new BSpline(a, a2, c);
						splineB = new BSpline(c, b2, d);
						
						plane = Pool.Create(planePrefab);
						progress = 0;
						CommonAudio.Alarm();
						
						nextYear++;
					}
				}
			}
			
			if (plane && plane != null)
            {
            	BSpline currentSpline = splineA;
            	float currentProgress = progress;
            	// For example, a progress of 1.3 follows splineB at 0.3.
            	if (progress > 1)
                {
            		currentSpline = splineB;
            		currentProgress -= 1;
            	}
				if (progress > 0.9f && !bombDropped)
                {
            		bombDropped = true;
            		GameObject bomb = Pool.Create(bombPrefab.gameObject);
            		bomb.transform.position = plane.transform.position;
            		WWIBomb bombScript = bomb.GetComponent<WWIBomb>();
            		bombScript.target = bombedCell;
            	}
            	
				plane.transform.position = currentSpline.GetPoint(currentProgress);
				plane.transform.LookAt(plane.transform.position + currentSpline.GetForward(currentProgress));
				if (progress >= 2)
	            {
					splineA = null;
					splineB = null;
					Pool.Recycle(plane);
					plane = null;
					bombDropped = false;
				}
				
				progress += The.Game.TimeDelta / timeToCrossMap;
			}
		}
    }
}
