/*
 * Steers a missile toward a target and destroys it on impact. Once setTargetObject supplies a
 * target, each frame turns the missile to face that target and sets its velocity along its forward
 * axis, holding it still while the game is paused or over. On hitting a collider tagged
 * "PlayerCollider" it shakes the player, plays the explosion clip, sends "HitMe" to the target's
 * root, spawns a detonator and destroys itself. isDestroyMe stops a second collision from
 * repeating this.
 */
using UnityEngine;

public class Missile : MonoBehaviour {
	private float speed = 25;
	private Camera cam;
	private GameObject targetEnemy;
	private bool isDestroyMe = false;
	private AudioSource audio_fire;
	private AudioClip sound_explosion;

	public GameObject prefab_detonator;
	public GameObject smoke_trail;

	private FPS player;

	// Use this for initialization
	void Start () {
		// Takes the camera from the second child (index 1), so this object needs at least two
		// children.
		cam = transform.GetChild(1).GetComponent<Camera>();

		sound_explosion = (AudioClip)Resources.Load("Sound/NearExplosionA", typeof(AudioClip));
		audio_fire = transform.gameObject.AddComponent<AudioSource> ();
		audio_fire.clip = sound_explosion;
		audio_fire.playOnAwake = false;
		audio_fire.Stop ();
		audio_fire.loop = false;
		audio_fire.volume = 1.0f;
		audio_fire.rolloffMode = AudioRolloffMode.Linear;
		audio_fire.gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		// A destroyed target tests false, so the missile stops being steered once its target is
		// gone.
		if(!isDestroyMe && targetEnemy)
		{
			transform.LookAt (targetEnemy.transform);
			if(GameConstants.isGamePaused || GameConstants.isGameOver)
				rigidbody.velocity = transform.TransformDirection(new Vector3(0,0,0));
			else
				rigidbody.velocity = transform.TransformDirection(new Vector3(0,0,speed));
		}
	}
	
	public void setTargetObject(GameObject  obj)
	{
		// The stored target is the parent of the passed object, so obj must have a parent.
		targetEnemy =  obj.transform.parent.gameObject;
		// Turns off kinematic mode so the velocity set in Update moves the body.
		rigidbody.isKinematic = false;

		if(smoke_trail)
		{
			smoke_trail.SetActive(true);
		}
	}
	
	public void setPlayer(FPS p)
	{
		player = p;
	}

	void OnCollisionEnter (Collision collision)
	{
		if (!isDestroyMe) {
			if (collision.collider.tag == "PlayerCollider")
			{
				if(player)
				{
					player.shakeHelicopter();
				}
				// Set before Destroy, which takes effect at the end of the frame, so other
				// collisions in this frame are ignored.
				isDestroyMe = true;
				
				AudioSource.PlayClipAtPoint (sound_explosion, transform.position);

				rigidbody.isKinematic = true;
				if(targetEnemy)
				{
					targetEnemy.transform.root.SendMessage("HitMe", SendMessageOptions.DontRequireReceiver);

					GameObject detonator = (GameObject)Instantiate(prefab_detonator, transform.position, Quaternion.identity);
					// Zero power and radius give the detonator's effect without pushing anything.
					detonator.GetComponent<DetonatorForce>().power = 0.0f;
					detonator.GetComponent<DetonatorForce>().radius = 0.0f;
				}

				MeshRenderer[] meshEM = transform.GetComponentsInChildren<MeshRenderer>();
				for (int i = 0; i < meshEM.Length; i++)
					Destroy(meshEM[i].gameObject);

				Destroy(transform.gameObject);
			}
		}	
	}

}
