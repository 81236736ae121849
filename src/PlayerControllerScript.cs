/*
 * Drives the rider on the bicycle. Update sets the speed of the RotScript on pendalPoint and
 * pendal to the bike Rigidbody's speed. OnAnimatorIK, which Unity calls during the IK pass, aims
 * the head at LookAtpoint, copies the spine and chest rotations from helper transforms, and pins
 * both hands and both feet to their target points at full weight. Hand rotations follow
 * bike.localRotation, while the feet get a position target only.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour {

	//********************************************
	//game object declaration

	public Transform bike;
	Rigidbody rbody;
	public Transform pendalPoint;
	public Transform pendal;
	[HideInInspector]
	public Animator anim;

	public Transform LookAtpoint;
	public Transform SpinePoint;
	public Transform ChestPoint;

	public Transform LeftHandPos;
	public Transform RightHandPos;
	public Transform LeftFootPos;
	public Transform RightFootPos;

	public Quaternion LeftHandrot;
	public Quaternion RightHandrot;

	void Start () {
		anim = GetComponent<Animator> ();
		rbody = bike.GetComponent<Rigidbody>();
	}


	public void Update () {

		// Both parts get the raw speed of the bike body each frame, so they turn at a rate that
		// matches how fast the bike is moving.
		pendalPoint.GetComponent<RotScript> ().speed = rbody.velocity.magnitude;
		pendal.GetComponent<RotScript> ().speed = rbody.velocity.magnitude;

	}

	void OnAnimatorIK () {
		anim.SetLookAtPosition(LookAtpoint.position);
		anim.SetLookAtWeight (1f);
		// Copies local rotations from the helper transforms onto the humanoid chest and spine
		// bones, so moving those helpers bends the rider.
		anim.SetBoneLocalRotation (HumanBodyBones.Chest, ChestPoint.localRotation);
		anim.SetBoneLocalRotation (HumanBodyBones.Spine, SpinePoint.localRotation);

		LeftHandHold ();
		RightHandHold ();
		LeftFootHold ();
		RightFootHold ();
	}


	public void LeftHandHold () {
		anim.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1f);
		anim.SetIKPosition(AvatarIKGoal.LeftHand, LeftHandPos.position);			
		anim.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1f);
		anim.SetIKRotation(AvatarIKGoal.LeftHand, bike.localRotation);


	}
	public void RightHandHold () {
		anim.SetIKPositionWeight(AvatarIKGoal.RightHand, 1f);
		anim.SetIKPosition(AvatarIKGoal.RightHand, RightHandPos.position);			
		anim.SetIKRotationWeight(AvatarIKGoal.RightHand, 1f);
		anim.SetIKRotation(AvatarIKGoal.RightHand, bike.localRotation);



	}
	public void LeftFootHold () {

		anim.SetIKPositionWeight(AvatarIKGoal.LeftFoot, 1f);
		// Only the position is set, so the foot keeps the rotation from its animation.
		anim.SetIKPosition(AvatarIKGoal.LeftFoot, LeftFootPos.position);
	}

	public void RightFootHold () {

		anim.SetIKPositionWeight(AvatarIKGoal.RightFoot, 1f);
		anim.SetIKPosition(AvatarIKGoal.RightFoot, RightFootPos.position);
	}



}
