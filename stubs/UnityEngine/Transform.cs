// Stand-in for the Unity engine, not Unity's code: a transform's pose, kept relative to its parent
// so that children move with it, and the hierarchy of children.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {

		internal List<Transform> children = new List<Transform> ();
		/// <summary>
		/// Internal here, whereas Unity's Transform.localPosition is a public property, so scripts
		/// can set only position.
		/// </summary>
		internal Vector3 localPosition;
		Transform parentTransform;

		public Quaternion localRotation = Quaternion.identity;

		internal Transform () {
		}

		// Keeps the world pose, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				else
					GameObject.roots.Remove (gameObject);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				else
					GameObject.roots.Add (gameObject);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Vector3 right {
			get { return rotation * new Vector3 (1, 0, 0); }
		}

		// Moves in local space.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Translate (float x, float y, float z) {
			Translate (new Vector3 (x, y, z));
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}

		/// <summary>
		/// Matches direct children only by exact name, while Unity's FindChild also takes a
		/// slash-separated path to deeper descendants.
		/// </summary>
		public Transform FindChild (string name) {
			return children.Find (child => child.name == name);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}
}
