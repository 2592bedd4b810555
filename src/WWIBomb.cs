/*
 * Moves a bomb along a curve from just below its spawn point to the target cell's centre. On
 * arrival or on a trigger contact it explodes once and breaks the cell's rails, then returns
 * itself and the explosion to the pool after a delay of 2.
 */
using UnityEngine;

public class WWIBomb : MonoBehaviour
{
	public Cell target;
	
	public AudioSource audioSource;
	public AudioClip fallClip;
	public AudioClip explosionClip;

	BSpline spline;
	float progress;
	GameObject explosion;
	
	void Start()
    {
		GetComponent<Renderer>().enabled = true;
    	Vector3 startPoint = transform.position + Vector3.down * 0.25f;
    	Vector3 dir = target.Bounds.center - startPoint;
    	// This puts the control point over the target horizontally but one unit below the start.
    	dir.y = -1;
    	Vector3 startPointTetha = startPoint + dir;
    	spline = new BSpline(startPoint, startPointTetha, target.Bounds.center);
		progress = 0;
		explosion = null;
		audioSource.clip = fallClip;
		audioSource.Play();
		audioSource.volume = 0.5f;
	}
	
	void Update()
    {
		if (The.Game.Paused) return;
		// At this rate the bomb lands after one unit of game time.
		progress += 1f * The.Game.TimeDelta;
		transform.position = spline.GetPoint(progress);
		if (progress >= 1f) Blow();
	}
	
	void Blow()
    {
		// The null check stops a second call, from the trigger or a later frame, from exploding
		// again.
		if (explosion == null)
        {
			GetComponent<Renderer>().enabled = false;
			explosion = Pool.Create(ResourceRefs.instance.explosion, gameObject.transform.position, Quaternion.identity);
			explosion.transform.position = target.Bounds.center;
			audioSource.Stop();
			audioSource.clip = explosionClip;
			audioSource.volume = 1;
			audioSource.Play();
			if (target.RailPair.Mask != 0) target.BreakRails(true, false);
	    	else target.BreakRails(false, true);
	    	Tweener.Delay(2f, Exploded);
		    SteamStats.Achtung();
		}
	}
	
	void OnTriggerEnter(Collider collider)
    {
		Blow();
	}
	
	void Exploded()
    {
		Pool.Recycle(explosion);
		Pool.Recycle(gameObject);
		explosion = null;
	}
}
