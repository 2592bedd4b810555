/*
 * Emits particles from the attached ParticleSystem in timed bursts or, without bursts, scales its
 * lifetime and emission rate by the game speed multiplier. Start pads amounts with its first entry
 * (or 1) to match bursts, and Update fires at most one burst per frame, cycling through them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[ RequireComponent(typeof(ParticleSystem)) ]
public class BurstParticles : MonoBehaviour
{

	public List<float> bursts;
	public List<int> amounts;

	float _nextBurstTime;
	int _nextBurst = 0;

	ParticleSystem _emitter;
	float _initialLifeTime;
	float _initialEmissionRate;

	void Awake()
	{
		_emitter = GetComponent<ParticleSystem>();
		_initialLifeTime = _emitter.startLifetime;
		_initialEmissionRate = _emitter.emissionRate;
	}

	
	void Start()
	{
		if( bursts.Count > 0 )
		{
			if( amounts.Count == 0 )
				amounts.Add(1);
			while( amounts.Count < bursts.Count )
				amounts.Add(amounts[0]);
			_nextBurstTime = The.Game.LevelTime;
		}
	}

	void Update()
	{
		if( bursts.Count > 0 )
		{
			if( The.Game.LevelTime >= _nextBurstTime )
			{
				if( _emitter.enableEmission )
				{
					_emitter.startLifetime = _initialLifeTime / The.Game.SpeedMultiplier;
					_emitter.Emit( amounts[_nextBurst] );
				}
				// This runs even with emission off, so the schedule keeps going; each entry is the
				// delay after its own burst.
				_nextBurstTime += bursts[_nextBurst];
				_nextBurst = (_nextBurst + 1) % bursts.Count;
			}
		}
		else
		{
			_emitter.startLifetime = _initialLifeTime / The.Game.SpeedMultiplier;
			_emitter.emissionRate = _initialEmissionRate * The.Game.SpeedMultiplier;
		}
	}
}
