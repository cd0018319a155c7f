/*
 * Configures this object's Animator at start, taking its playback speed from speedFactor and its
 * AnimNum parameter from animIndex.
 */
using UnityEngine;

public class AIAnimator : MonoBehaviour {

	private Animator animator;

	public int animIndex;
	public float speedFactor = 1;

	void Start ()
	{
		animator = GetComponent<Animator>();
		animator.speed = speedFactor;
		animator.SetFloat("AnimNum", animIndex);
	}
}
