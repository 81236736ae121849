// Stand-in for the Unity engine, not Unity's code: sound, physics, animation and rendering parts
// that hold what the scripts give them. AudioSource.Play prints a line instead of playing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioSource : Behaviour {

		int? playedFrame;

		// Stays true until the next frame.
		public bool isPlaying {
			get { return playedFrame == Time.frameCount; }
		}

		public void Play () {
			playedFrame = Time.frameCount;
			Console.WriteLine ("AudioSource " + name + " plays" + (AudioListener.pause ? ", muted by AudioListener.pause" : ""));
		}
	}

	public class AudioListener : Behaviour {
		public static bool pause;
	}

	public class Rigidbody : Component {
		/// <summary>
		/// Only stored: nothing moves the object by this velocity, unlike Unity's physics.
		/// </summary>
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public enum RigidbodyConstraints {
		None = 0,
		FreezeAll = 126
	}

	public class Collider : Component {
	}

	public enum HumanBodyBones {
		Spine = 7,
		Chest = 8
	}

	public enum AvatarIKGoal {
		LeftFoot,
		RightFoot,
		LeftHand,
		RightHand
	}

	/// <summary>
	/// The IK and look-at setters only record their values here; unlike in Unity, they pose no
	/// bones.
	/// </summary>
	public class Animator : Behaviour {

		public Vector3 lookAtPosition;
		public float lookAtWeight;
		public readonly Dictionary<HumanBodyBones, Quaternion> boneLocalRotations = new Dictionary<HumanBodyBones, Quaternion> ();
		public readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3> ();
		public readonly Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion> ();
		public readonly Dictionary<AvatarIKGoal, float> ikPositionWeights = new Dictionary<AvatarIKGoal, float> ();
		public readonly Dictionary<AvatarIKGoal, float> ikRotationWeights = new Dictionary<AvatarIKGoal, float> ();

		public void SetLookAtPosition (Vector3 position) {
			lookAtPosition = position;
		}

		public void SetLookAtWeight (float weight) {
			lookAtWeight = weight;
		}

		public void SetBoneLocalRotation (HumanBodyBones bone, Quaternion rotation) {
			boneLocalRotations [bone] = rotation;
		}

		public void SetIKPositionWeight (AvatarIKGoal goal, float weight) {
			ikPositionWeights [goal] = weight;
		}

		public void SetIKPosition (AvatarIKGoal goal, Vector3 position) {
			ikPositions [goal] = position;
		}

		public void SetIKRotationWeight (AvatarIKGoal goal, float weight) {
			ikRotationWeights [goal] = weight;
		}

		public void SetIKRotation (AvatarIKGoal goal, Quaternion rotation) {
			ikRotations [goal] = rotation;
		}
	}

	public class ParticleSystem : Component {
		public int maxParticles;
	}

	public class SkinnedMeshRenderer : Component {
		public Material material;
	}

	public class Material : Object {
	}
}
