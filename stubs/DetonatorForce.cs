// Stand-in for the Detonator explosion plugin's force component: its settings alone, no physics.
using UnityEngine;

public class DetonatorForce : MonoBehaviour
{
	public float power;
	public float radius;
}
