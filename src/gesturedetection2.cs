/*
 * Turns single-finger swipes into runner actions while start.pos is 1. Up and down swipes play
 * jump and roll1 on the mummy and soldier, and sideways swipes move the player 3 units to a
 * neighbouring lane through updateSwipe and the jumpObject coroutine. Update measures each
 * movement against the point recorded in the Began phase, and the moving flag limits each touch to
 * one action.
 */
using System;

using System.Collections;

using UnityEngine;

[Serializable]
public class gesturedetection2 : MonoBehaviour
{
	public float startTime;

	public Vector2 startPos;

	public float minSwipeDist;

	public float maxSwipeTime = 20000;

	public float minSwipeTime;

	public float comfortZoneVerticalSwipe;

	public float comfortZoneHorizontalSwipe;

	public float minSwipeDistance;

	/// <summary>
	/// Lane offset from the start lane, kept within -1 to 1 by the swipe guards and reset to 0
	/// whenever start.pos is 0.
	/// </summary>
	public int lanePosition;

	public Transform mummy;

	public Transform soldier;

	public Transform player;

	public bool moving;

	public AudioClip roll;

	public AudioClip jumb;

	public virtual void  updateSwipe( bool right)
	{
		if (right)
		{
			this.lanePosition++;
			this.StartCoroutine(this.jumpObject(this.player, this.player.transform.position, new Vector3(this.player.transform.position.x + 3, this.player.transform.position.y, this.player.transform.position.z), 0.1f));
		}
		else
		{
			this.lanePosition--;
			this.StartCoroutine(this.jumpObject(this.player, this.player.transform.position, new Vector3(this.player.transform.position.x - 3, this.player.transform.position.y, this.player.transform.position.z), 0.1f));
		}
	}
	
	public virtual IEnumerator jumpObject( Transform thisTransform,  Vector3 startPos,  Vector3 endPos,  float time)
	{
		float i = 0.0f;
		// rate makes i reach 1 after the given time. For the 0.1 second lane glide, rate is 10, so
		// at 60 fps i rises by about 0.17 per frame and the glide takes six frames. Lerp clamps i,
		// so the last frame lands exactly on endPos.
		float rate = 1 / time;
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}
	
	public virtual void  Start()
	{
		this.comfortZoneVerticalSwipe = 50;
		this.comfortZoneHorizontalSwipe = 250;
	}
	
	public virtual IEnumerator slow()
	{
		yield return new WaitForSeconds(0.8f);
		if (start.pos == 1)
		{
			this.player.transform.rigidbody.useGravity = true;
		}
	}

	public virtual void  Update()
	{
		if (start.pos == 0)
		{
			this.lanePosition = 0;
		}
		if (((Input.touchCount > 0) && (start.pos == 1)))
		{
			Touch t = Input.touches[0];
			switch(t.phase)
			{
			case TouchPhase.Began:
				// Clearing moving here arms one action for this touch, and later Moved events are
				// ignored once it fires.
				this.moving = false;
				this.startPos = t.position;
				break;
			case TouchPhase.Moved:
				float swipeDistance = (t.position - this.startPos).magnitude;
				// Positive screen y means an upward swipe and a jump. These checks run before the
				// lane checks, so a swipe that fits both comfort zones jumps or rolls instead of
				// changing lane.
				if ((Mathf.Abs(t.position.x - this.startPos.x) < this.comfortZoneVerticalSwipe) && (swipeDistance > this.minSwipeDistance) && (Mathf.Sign(t.position.y - this.startPos.y) > 0) && (this.moving == false))
				{
					this.moving = true;
					this.mummy.transform.animation["jump"].speed = 0.85f;
					this.mummy.animation.CrossFade("jump");
					// The traps check the soldier's jump and roll1 animations to spare the runner.
					this.soldier.transform.animation.Play("jump");
					this.mummy.animation.CrossFadeQueued("runNoWeap");
				}
				if ((Mathf.Abs(t.position.x - this.startPos.x) < this.comfortZoneVerticalSwipe) && (swipeDistance > this.minSwipeDistance) && (Mathf.Sign(t.position.y - this.startPos.y) < 0) && (this.moving == false))
				{
					this.moving = true;
					this.mummy.transform.animation["roll1"].speed = 1.5f;
					this.mummy.animation.CrossFade("roll1");
					this.soldier.transform.animation.Play("roll1");
					this.mummy.animation.CrossFadeQueued("runNoWeap");
				}
				// A left swipe needs a lane of 0 or more and a right swipe a lane of 0 or less.
				// From 0, a left swipe gives -1, a second left is refused, and a right swipe
				// returns to 0.
				if ((this.lanePosition >= 0) && (Mathf.Abs(t.position.y - this.startPos.y) < this.comfortZoneHorizontalSwipe) && (swipeDistance > this.minSwipeDistance) && (Mathf.Sign(t.position.x - this.startPos.x) < 0) && (this.moving == false))
				{
					Debug.Log("pos   " + start.pos);
					this.moving = true;
					this.updateSwipe(false);
				}
				if ((this.lanePosition <= 0) && (Mathf.Abs(t.position.y - this.startPos.y) < this.comfortZoneHorizontalSwipe) && (swipeDistance > this.minSwipeDistance) && (Mathf.Sign(t.position.x - this.startPos.x) > 0) && (this.moving == false))
				{
					Debug.Log("pos   " + start.pos);
					this.moving = true;
					this.updateSwipe(true);
				}
				break;
			}
		}
	}

	public virtual void  Main()
	{
		this.minSwipeDist = 50;
		this.minSwipeTime = 0;
		this.minSwipeDistance = 50;
	}
}
