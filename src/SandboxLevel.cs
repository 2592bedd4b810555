/*
 * On play, takes the first of the shuffled depot waypoints and finds the cheapest waypoint route
 * from it to every other depot waypoint, flagging each link on a route with Unblock.
 * RemoveUnusedObjects then erases related objects whose need does not match that flag, and the
 * component destroys itself so this runs once. In edit mode Update draws each link and its related
 * objects as debug lines.
 */
using System.Linq;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;



[ExecuteInEditMode]
[AddComponentMenu("RV3D/Game/SandboxLevelController")]
public class SandboxLevel : MonoBehaviour
{
        [Serializable]
        public class WaypointLink
        {
            public Waypoint a;
            public Waypoint b;
            public List<GameObject> relatedObjects;
            public bool objectRequred;
            /// <summary>
            /// 0 means no weight has been chosen yet.
            /// </summary>
            float  _weight = 0;

            [HideInInspector]
            public bool Unblock = false;

            /// <summary>
            /// Random weight in [1, 2] picked on first read and kept, so routes vary between plays
            /// but stay fixed within one.
            /// </summary>
            public float Weight
            {
                get
                {
                    if (_weight == 0)
                        _weight = 1+UnityEngine.Random.value;
                    return _weight;
                }
            }

            /// <summary>
            /// Used by FindLinksForWaypoint so that a link's a end is the waypoint being examined.
            /// </summary>
            public void Swap()
            {
                var z = a;
                a = b;
                b = z;
            }

        }


		public List<WaypointLink> links;

        private IEnumerable<Waypoint> WaypointsWithDepots
        {
            get
            {
                foreach (var waypoint in Waypoint.WaypointList)
                    if (waypoint.depot != null)
                        yield return waypoint;
            }
        }

		void Start()
		{
            if (Application.isPlaying)
            {
                Utils.ShuffleArray(Waypoint.WaypointList);
                var sourceWaypoints = new List<Waypoint>(WaypointsWithDepots);
                
                // The loop runs only for i = 0, so the first depot waypoint after shuffling is the
                // sole source.
                for (int i = 0; i < 1; i++)
                {
                    Waypoint source = sourceWaypoints[i];
                    for (int j = i + 1;j < sourceWaypoints.Count; j++)
                    {
                        Waypoint target = sourceWaypoints[j];
                        CleanPath(source, target);
                    }
                }
                RemoveUnusedObjects();
                Destroy(this);
            }
		}

        void Update()
        {
            foreach (var link in links)
                if (link.a != null && link.b != null)
                {
                    Debug.DrawLine(link.a.transform.position, link.b.transform.position, Color.black);
                    foreach (var relatedObject in link.relatedObjects)
                    {
                        Debug.DrawLine(link.a.transform.position, relatedObject.transform.position, link.objectRequred ? Color.yellow : Color.red);
                        Debug.DrawLine(link.b.transform.position, relatedObject.transform.position, link.objectRequred ? Color.yellow : Color.red);
                    }
                }
        }

        /// <summary>
        /// Returns the links touching waypoint, swapping stored links in place so a is always
        /// waypoint and b the far end; later calls may swap them back.
        /// </summary>
        List<WaypointLink> FindLinksForWaypoint(Waypoint waypoint)
        {
            List<WaypointLink> result = new List<WaypointLink>();
            foreach(var link in links)
            {
                if (link.a == waypoint)
                    result.Add(link);
                if(link.b == waypoint)
                {
                    link.Swap();
                    result.Add(link);
                }
            }
            return result;
        }

        /// <summary>
        /// Obstacles (not required) on a chosen link are erased, and required objects on links no
        /// route uses are erased too; the UniqueList keeps an object shared by several links from
        /// being erased twice.
        /// </summary>
        void RemoveUnusedObjects()
        {
            UniqueList<GameObject> objectsToRemove = new UniqueList<GameObject>();
            foreach (var link in links)
            {
                if(link.Unblock && !link.objectRequred)
                {
                    foreach (var r in link.relatedObjects)
                        objectsToRemove.Add(r);
                }
                else if(!link.Unblock && link.objectRequred)
                {
                    foreach (var r in link.relatedObjects)
                        objectsToRemove.Add(r);
                }
            }
            foreach (var obj in objectsToRemove)
                The.Game.Eraser.EraseObject(obj, false);
        }

        /// <summary>
        /// Dijkstra-style search: each round relaxes links from every settled waypoint to unsettled
        /// ones, then settles the cheapest unsettled waypoint, until the target is settled. Unblock
        /// flags are not reset here, so they accumulate across calls.
        /// </summary>
        void CleanPath(Waypoint source, Waypoint target)
        {
            ResetWaypoints();
            source.Used = true;
            source.Cost = 0;
            while (!target.Used)
            {
                foreach(var waypoint in Waypoint.WaypointList) 
                {
                if (waypoint.Used)
                {
                    List<WaypointLink> linkForWaypoint = FindLinksForWaypoint(waypoint);
                    for (int i = 0; i < linkForWaypoint.Count; i++)
                    {
                        WaypointLink link = linkForWaypoint[i];
                        var linkTarget = link.b;
                        if (!linkTarget.Used)
                        {
                            linkTarget.Cost = Mathf.Min(linkTarget.Cost, waypoint.Cost + link.Weight);
                        }
                    }
                }
                }

                Waypoint cheapestWaypoint = null;
                foreach (var waypoint in Waypoint.WaypointList)
                    if (!waypoint.Used)
                        if (cheapestWaypoint == null || waypoint.Cost < cheapestWaypoint.Cost)
                            cheapestWaypoint = waypoint;

                cheapestWaypoint.Used = true;
            }
            Waypoint currentWaypoint = target;
            while (currentWaypoint != source)
            {

                WaypointLink link = null;
                var linkForWaypoint = FindLinksForWaypoint(currentWaypoint);
                foreach (var item in linkForWaypoint)
                {
                    // The predecessor is the settled neighbour whose cost plus link weight is least.
                    if (item.b.Used)
                        if (link == null || item.b.Cost + item.Weight < link.b.Cost + link.Weight)
                            link = item;
                }

                link.Unblock = true;
                // Un-settling the current waypoint keeps it from being chosen as a predecessor
                // again, so the walk back cannot return to it.
                currentWaypoint.Used = false;
                currentWaypoint = link.b;
            }
        }

        void ResetWaypoints()
        {
            foreach (var item in Waypoint.WaypointList)
            {
                item.Used = false;
                item.Cost = float.MaxValue;
            }
        }
}
