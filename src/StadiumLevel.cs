/*
 * Divides the level into animationsCount equal stretches of level time and plays one Animation
 * clip per stretch: Wait for the first, then Clip0, Clip1 and so on.
 */
using UnityEngine;

public class StadiumLevel : MonoBehaviour
{
    public int animationsCount;
    
   	int currentAnimationIndex = -1;

	void FixedUpdate()
    {
        if (animationsCount > 0)
        {
        	// With 4 animations at 60% of levelLength, floor(2.4) = 2, so Clip1 plays.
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
    }
}
