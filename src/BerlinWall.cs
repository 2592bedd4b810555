/*
 * Collapses a wall once the game year reaches crashYear: the wall animation and optional sound
 * play, the listed deletable objects are erased, and the wall's object is destroyed 2.5 seconds
 * later.
 */
using UnityEngine;
using System.Collections.Generic;

public class BerlinWall : MonoBehaviour
{
    public Animation wallAnimation;
    public AudioSource audioSource;
    public List<Deletable> objectssToDelete;
    public float crashYear = 1989.77f;

    bool crashed = false;

    void Start()
    {
        // Stopped at start so the animation plays only when the crash year arrives.
        wallAnimation.Stop();
    }

    void Update()
    {
        if (!The.Game.Paused && !crashed && The.Game.Year >= crashYear)
        {
            crashed = true;
            wallAnimation.Play();
            if (audioSource != null)
            {
                audioSource.Play();
            }
            if (objectssToDelete != null)
            {
                for (int i = 0; i < objectssToDelete.Count; ++i)
                    The.Game.Eraser.EraseDeletable(objectssToDelete[i], false, true);
            }
            Tweener.Delay(2.5f, Remove);
        }
    }

    void Remove()
    {
        Destroy(gameObject);
    }
}
