/*
 * Base component that spawns pooled copies of random prefabs at its own origin on a timer and
 * animates each one with a tweener supplied by the subclass. Update advances an internal clock and
 * spawns at most once per frame. Each particle's tween lasts a random lifetime and recycles the
 * particle to the pool on its last tick.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIParticleEmitter : MonoBehaviour
{
	public List<GameObject> particlePrefabs;

	public int spawnsPerSecond = 5;
	public int particlesPerSpawn = 1;

	public float particleLifeTimeMin = 5;
	public float particleLifeTimeMax = 10;

	public float emitterLifeTime = 0;
	public bool irregular = false;

	public bool paused = false;

	float _lifeTime = 0;

	float _nextSpawnTime = 0;

	protected virtual void Start()
	{
		CalculateSpawnTime();
	}

	protected virtual void Update()
	{
		// An emitterLifeTime of 0 means the emitter runs without end.
		if( !paused && ( emitterLifeTime == 0 || _lifeTime < emitterLifeTime ) )
		{
			_lifeTime += Time.deltaTime;
			if( _lifeTime >= _nextSpawnTime )
			{
				Spawn();
				CalculateSpawnTime();
			}
		}
	}
	
	protected virtual void Stop()
	{
	}

	void OnDestroy()
	{
		Stop();
	}

	void CalculateSpawnTime()
	{
		// For example, 5 spawns per second gives 0.2 s; irregular adds up to ±25% jitter, giving
		// 0.15 to 0.25 s.
		float baseTime = 1f / spawnsPerSecond;
		if( irregular )
			baseTime += UnityEngine.Random.value * baseTime * 0.5f - baseTime * 0.25f;
		_nextSpawnTime = _lifeTime + baseTime;
	}

	void Spawn()
	{
		if( particlePrefabs.Count == 0 )
			return;

		for( int i=0; i<particlesPerSpawn; ++i )
		{
			GameObject particlePrefab = particlePrefabs[UnityEngine.Random.Range(0, particlePrefabs.Count)];
			// Null entries in the list are skipped without spawning anything.
			if( !particlePrefab )
				continue;
			GameObject particle = Pool.Create<GameObject>(particlePrefab);
			particle.transform.SetParent( transform, false );
			particle.transform.localPosition = Vector3.zero;
			Tweener.Start( UnityEngine.Random.Range(particleLifeTimeMin, particleLifeTimeMax), ParticleTweener, null, null, particle );
		}
	}

	void ParticleTweener( float t, Tweener.Info info )
	{
		tweener.Invoke( t, info );
		if( info.last )
			DestroyParticle( info );
	}

	T GetTweener<T>( List<T> tweeners )
	{
		if( tweeners != null && tweeners.Count > 0 )
			return tweeners[UnityEngine.Random.Range(0, tweeners.Count)];
		return default(T);
	}

	protected void DestroyParticle( Tweener.Info info )
	{
		UnityEngine.Object particle = info.userData as UnityEngine.Object;
		Pool.Recycle( particle );
	}

	protected abstract Tweener.TickerEx tweener { get; }
}
