/*
 * Drives a group of animals through a scripted encounter with the player. Start hides the blood
 * overlay and, when canMove is set, walks moveDeers to the matching movePos entries with iTween.
 * startDeerRunning plays a reaction on each unhit animal that is not walking. After the reaction
 * time it sends each one to the fleePoint at its own index, either to attack the player
 * (canAttack) or to flee. The first attacker to arrive slows time, shows blood and fails the
 * mission if animals are still running, while fleeing arrivals are counted by deerFleed.
 */
using UnityEngine;
using System.Collections;

public class DeerMovementScript : MonoBehaviour {
/// <summary>
/// Paired by index with fleePoint: deers[i] runs to fleePoint[i], so fleePoint needs at least as
/// many entries.
/// </summary>
public GameObject[] deers;
public Transform[] fleePoint;
public float runSpeed;
public float walkSpeed = 4;
public bool doAlert;
/// <summary>
/// Gates Update; set when the run phase begins and cleared by the first attack or by game over.
/// </summary>
bool isRunnning;
/// <summary>
/// Paired by index with movePos: moveDeers[i] walks to movePos[i].
/// </summary>
public GameObject[] moveDeers;
public Transform[] movePos;
public bool canMove;
public bool canLookTo;
/// <summary>
/// fleedDeersNum counts fleeing animals that arrived unhit; runningDeersNum counts those sent
/// fleeing minus those hit on the way.
/// </summary>
int fleedDeersNum;
int runningDeersNum;

public bool canAttack;
/// <summary>
/// Seconds after an attacker arrives before time is slowed and the blood check is scheduled.
/// </summary>
public float timeToBlur;
[HideInInspector]
public bool deersAlerted;
GameObject bloodSplatter;

bool isTimeSlowed;
   

void Start () {
	// Looked up while still active, since GameObject.Find does not return inactive objects; it
	// stays hidden until an attack lands.
	bloodSplatter = GameObject.Find("blood splatter");
	bloodSplatter.SetActive(false);
	
		
	if(canMove) {
		StartCoroutine(startMoving(0));
	}
}

  
IEnumerator startMoving(float delay) {
    yield return new WaitForSeconds(delay);
	for(int i = 0;i<moveDeers.Length;i++) {
		     GameObject currDeer = moveDeers[i];
		
			currDeer.transform.GetChild(0).animation.Stop();
			currDeer.transform.GetChild(0).animation.Play("WalkLoop");
			
			Vector3 targetPost = movePos[i].position;
			// Walk time is distance over speed, measured from this controller's position rather
			// than the animal's; e.g. 20 units at walkSpeed 4 gives a 5 second linear tween.
			float walkDis = Vector3.Distance(transform.position,targetPost);
			float walkTime = walkDis/walkSpeed;
			// Every tween calls stopWalking on this object when it ends, so each arrival switches
			// all moveDeers to Idle, not only the one that arrived.
			iTween.MoveTo(currDeer, iTween.Hash("position",targetPost,"time",walkTime,"easetype",iTween.EaseType.linear,"oncomplete","stopWalking","oncompletetarget",gameObject));
			
		}
}


void stopWalking() {
	for(int i = 0;i<moveDeers.Length;i++) {
		GameObject currDeer = moveDeers[i];
		
		currDeer.transform.GetChild(0).animation.Stop();
		currDeer.transform.GetChild(0).animation.Play("Idle");
		currDeer.transform.GetChild(0).animation["Idle"].wrapMode = WrapMode.Loop;
		
	}
}



/// <summary>
/// Clears doAlert and marks the group alerted before the half-second-delayed run sequence starts.
/// </summary>
void startDeerRunning() {
	doAlert = false;
	deersAlerted = true;
	StartCoroutine(startRunning());
}	
	
IEnumerator startRunning() {
	yield return new WaitForSeconds(0.5f);
	float delay = 0;
	// First pass: each unhit animal that is not walking stops and reacts; delay is overwritten
	// every time, so the last reacting animal sets the wait, e.g. 5 seconds after the T-Rex roar.
	for(int i = 0;i<deers.Length;i++) {
		   GameObject deer = deers[i];
			if(deer.tag != "Hitted" && !deer.transform.GetChild(0).animation.IsPlaying("WalkLoop")) {
				
				deer.transform.GetChild(0).animation.Stop();
				iTween.Stop(deer);
				if(deer.name == "TRexPrefab") {
					deer.transform.GetChild(0).animation.Play("roarThreat");
					deer.transform.audio.clip = (AudioClip)Resources.Load("Sound/Dino Roar",typeof(AudioClip));
			deer.transform.audio.Play();
					delay = 5;
				}
				else  {
					
					if(deer.name.Contains("Lion")) {
						// Plays the second AudioSource on the animal, so these animals need at
						// least two.
						AudioSource[] clips = deer.transform.audio.GetComponents<AudioSource>();
						clips[1].Play();
					}
					else if(deer.name.Contains("Tiger")) {
						AudioSource[] clips = deer.transform.audio.GetComponents<AudioSource>();
						clips[1].Play();
					}
					else if(deer.name.Contains("Wolf")) {
						AudioSource[] clips = deer.transform.audio.GetComponents<AudioSource>();
						clips[1].Play();
					}
					
					GameObject animalObj = deer.transform.GetChild(0).gameObject;
					DinoAnimationScript animScript = animalObj.GetComponent<DinoAnimationScript>();
					
					if(deer.name.Contains("Deer")) {
						animalObj.animation.PlayQueued("Surprised",QueueMode.CompleteOthers);
						delay = deer.transform.GetChild(0).animation["Surprised"].length;
					} else if(animScript.animName.Equals("Idle2") || animScript.animName.Equals("Idle3") || animScript.animName.Equals("Idle4") || animScript.animName.Equals("Sit")) {
						animalObj.animation.CrossFade("StandUp");
						animalObj.animation.PlayQueued("Surprised",QueueMode.CompleteOthers);
						delay = deer.transform.GetChild(0).animation["Surprised"].length+deer.transform.GetChild(0).animation["StandUp"].length;
					}
					else {
						deer.transform.GetChild(0).animation.Play("Surprised");
						delay = deer.transform.GetChild(0).animation["Surprised"].length;
					}
				}
			}
		}
	yield return new WaitForSeconds(delay);
	isRunnning = true;
	
		// Second pass with the same filter; only animals in the final else branch are tagged
		// Running, which is the tag showBlood later checks.
		for(int i = 0;i<deers.Length;i++) {
		   GameObject deer = deers[i];
			if(deer.tag != "Hitted" && !deer.transform.GetChild(0).animation.IsPlaying("WalkLoop")) {
		
			deer.transform.GetChild(0).animation.Stop();
			if(deer.name == "TRexPrefab" || deer.name == "Tiranosaurus") {
					// The T-Rex variants reuse the walk loop at 1.9x speed as their run.
					deer.transform.GetChild(0).animation["WalkLoop"].speed = 1.9f;
					deer.transform.GetChild(0).animation.Play("WalkLoop");
				
				}
			else if(deer.name == "Velociraptor"){
					deer.transform.GetChild(0).animation.Play("RunWithAttack");
				
				}
			else {
				deer.transform.tag = "Running";
				Enemy enemy = deer.GetComponent<Enemy>();
				enemy.currentAnimation_ = Enemy.CurrentAnimation.RunLoop;
				// The yaw difference to the player, the short way round, is turned into a small
				// roll; example: 90 degrees times 0.02 gives a 1.8 degree lean, mirrored when the
				// animal faces right.
				float val = Mathf.Abs(Mathf.DeltaAngle(deer.transform.localEulerAngles.y,GameObject.FindWithTag("Player").transform.localEulerAngles.y));
				val *= 0.02f;
				
				if(deer.GetComponent<Enemy>().facingLeft) {
					deer.transform.localEulerAngles = new Vector3(deer.transform.localEulerAngles.x,deer.transform.localEulerAngles.y,val);
				}else {
					deer.transform.localEulerAngles = new Vector3(deer.transform.localEulerAngles.x,deer.transform.localEulerAngles.y,val*-1);
				}
				deer.transform.GetChild(0).animation.Play("RunLoop");
			}
				
				// Run time is the distance from this controller to fleePoint[i] over runSpeed;
				// e.g. 30 units at runSpeed 10 gives a 3 second tween, which is also the wait
				// before the arrival handler.
				Vector3 targetPost = fleePoint[i].position;
				float runDis = Vector3.Distance(transform.position,targetPost);
				float tSpeed;
				if(GameConstants.levelNo == 4) {
					tSpeed = runSpeed;
				}
				else {
					tSpeed = runSpeed;
				}
				float runTime = runDis/tSpeed;
				iTween.MoveTo(deer, iTween.Hash("position",targetPost,"time",runTime,"easetype",iTween.EaseType.linear));
			if(canAttack) {
				StartCoroutine(attackAnim(runTime,deer));
			}
			else {
				// Raised for each fleeing animal inside this loop, before any deerFleed wait can
				// end, so arrivals are compared against the full total.
				runningDeersNum++;
				StartCoroutine(deerFleed(runTime,deer));
			}
		}
	}
}

/// <summary>
/// When the first unhit animal arrives, the player view is snapped down, the FPS object is told it
/// is attacked, and canAttack is cleared, so the animals that arrive after it attack no more.
/// </summary>
IEnumerator attackAnim(float delay,GameObject deer) {
	yield return new WaitForSeconds(delay);
	if(deer.tag != "Hitted" && canAttack) {
	
			GameObject fps = GameObject.FindGameObjectWithTag("FPS");
			iTween.RotateTo(fps.transform.parent.gameObject,iTween.Hash("x",29,"time",0.05f,"easetype",iTween.EaseType.linear));
			fps.SendMessage("playerGoAttacked");
		
			deer.transform.GetChild(0).animation.Stop();
			deer.transform.GetChild(0).animation.CrossFade("Attack_Run");
			isRunnning = false;
			canLookTo = false;
			canAttack = false;
			// Both waits use scaled time: slowdownTime sets timeScale to 0.05 at +0.01 s, so
			// showBlood's remaining 0.07 s lasts about 1.4 real seconds before normal speed
			// returns.
			StartCoroutine(slowdownTime(timeToBlur+0.01f));
			StartCoroutine(showBlood(timeToBlur+0.08f));
			
		}
}


void Update () {
		if(!isRunnning)
			return;

	if(!canLookTo)
		return;
	
	// Game over stops coroutines and tweens, but the turning loop below still runs this frame.
	if(GameConstants.isGameOver) {
		isRunnning = false;
		canLookTo = false;
		StopAllCoroutines();
		
		for(int i = 0;i<deers.Length;i++) {
		   GameObject deer = deers[i];
		
			iTween.Stop(deer);
			iTween.Stop(gameObject);
		}
		
	}
	
		for(int i = 0;i<deers.Length;i++) {
		   	GameObject deer = deers[i];
		
			if(deer.tag != "Hitted" && !GameConstants.isGamePaused) {
				// Each frame an animal turns 1.5 * deltaTime of the way toward its flee point,
				// about 2.5% at 60 fps, so it eases round; hit animals and paused frames are
				// skipped.
				Vector3 direction=fleePoint[i].position;
				deer.transform.rotation = Quaternion.Slerp(deer.transform.rotation, Quaternion.LookRotation(direction - deer.transform.position),1.5f* Time.deltaTime);
			}
		}
		
	
}

/// <summary>
/// Halts every animal's tween where it stands; animation clips keep playing.
/// </summary>
void lastBulletFired() {
	for(int i = 0;i<deers.Length;i++) {
		GameObject deer = deers[i];
		
		iTween.Stop(deer);
	}
	
}

/// <summary>
/// Counts the arrivals of the animals sent fleeing; one hit on the way drops out of the count. The
/// mission fails once every such animal has arrived or been hit and at least one has fled, unless
/// the game is already completed.
/// </summary>
IEnumerator deerFleed(float delay,GameObject fleeingDeer) {
	 yield return new WaitForSeconds(delay);
	if(fleeingDeer.tag != "Hitted") {
		fleedDeersNum++;
	} else {
		runningDeersNum--;
	}
	// E.g. three animals sent fleeing and one hit: runningDeersNum drops to 2, and the second
	// unhit arrival makes fleedDeersNum 2, failing the mission.
	if(fleedDeersNum > 0 && fleedDeersNum == runningDeersNum && !GameConstants.isGameCompleted) {
		gameOver();
	}
}

IEnumerator slowdownTime(float delay) {
	yield return new WaitForSeconds(delay);
	// Nothing in this class clears isTimeSlowed, so time is slowed only on the first call.
	if(!isTimeSlowed) {
	Time.timeScale = 0.05f;
		isTimeSlowed = true;
	}
}

IEnumerator showBlood(float delay) {
	yield return new WaitForSeconds(delay);
	bool deerAlive = false;
	// Normal speed is restored first, so the 0.2 s pause and the later waits run at real speed.
	Time.timeScale = 1;
	 yield return new WaitForSeconds(0.2f);
	// Any animal still tagged Running means the player is killed; otherwise the coroutine ends
	// with no effect.
	for(int i = 0;i<deers.Length;i++) {
		GameObject deer = deers[i];
		if(deer.tag.Equals("Running")) {
			deerAlive = true;
			break;
		}
	}
	
	if(deerAlive) {
		GameObject go = GameObject.FindGameObjectWithTag("MainCamera").transform.root.gameObject;
		// The camera's root rolls 30 degrees over 2 seconds, and MissionFailed follows 1.9 seconds
		// after the overlay appears.
		iTween.RotateTo(go,iTween.Hash("z",30f,"time",2f));
		GameConstants.isAttacked = true;
		
		AudioClip deathSound = (AudioClip)Resources.Load("Sound/player death",typeof(AudioClip));
		GameObject pHandler = GameObject.Find("Proxy Handler");
		pHandler.audio.PlayOneShot(deathSound);
		
		bloodSplatter.SetActive(true);
		yield return new WaitForSeconds(1.9f);
		GameObject fps = GameObject.FindGameObjectWithTag("FPS");
		fps.SendMessage("MissionFailed");
	}
}


/// <summary>
/// Sends MissionFailed to the object tagged FPS, as showBlood does on the attack path.
/// </summary>
void gameOver() {
	GameObject fps = GameObject.FindGameObjectWithTag("FPS");
	fps.SendMessage("MissionFailed");
}
}
