/*
 * Cycles the object's animations in order, playing each numToPlay times before moving on and
 * wrapping to the first; e.g. numToPlay {2,1} gives A, A, B, A, A, B. With isLoop, the next step
 * waits until playback stops and is skipped if the parent is hit or running, or the game is over
 * or in slow-motion bullet mode.
 */
using UnityEngine;
using System.Collections;

public class DinoAnimationScript : MonoBehaviour {
public string[] animations;
public int[] numToPlay;
int animRepeatTime = 1;
public float[] animSpeed;

public AudioClip[] sounds;
AnimationState anim;
public bool isLoop;
int currentAnimNum;
bool isReverse;
bool startedRunning;

public string animName;

void Start () {
	animRepeatTime = numToPlay[currentAnimNum];
	setAnimation();
}

void setAnimation () {
	if(animRepeatTime == 0) {
	if(currentAnimNum < animations.Length - 1) {
		currentAnimNum++;
	}else {
		currentAnimNum = 0;
	}
	animRepeatTime = numToPlay[currentAnimNum];
	}
	// animSpeed and sounds, when not empty, are indexed like animations and need entries for every
	// clip.
	if(animSpeed.Length > 0) {
	gameObject.animation[animations[currentAnimNum]].speed = animSpeed[currentAnimNum];
	}
	if(sounds.Length > 0 && sounds[currentAnimNum] != null) {
	
	transform.parent.audio.clip = sounds[currentAnimNum];
	transform.parent.audio.Play();
	}
	gameObject.animation.CrossFade(animations[currentAnimNum]);
	// DeerMovementScript reads animName to decide whether the animal stands up before reacting.
	animName = animations[currentAnimNum];
	animRepeatTime--;
	  
	
	if(isLoop) {
		StartCoroutine(recallAnimations());
	}
	
}
	
	IEnumerator recallAnimations() {
	do {
	 	yield return null;
	 }while(animation.isPlaying);
		 if(!GameConstants.isSlowMotionBullet && transform.parent.tag != "Hitted" && transform.parent.tag != "Running" && !GameConstants.isGameOver) {
			setAnimation();
		}
	}

}
