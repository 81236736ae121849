using UnityEngine;

public class BRAVELINSmoothFollow : MonoBehaviour {

  public Transform target;
	public float distance = 10.0f;
  public float height = 5.0f;
  public float heightDamping = 2.0f;
  public float rotationDamping = 3.0f;


	

	void Start () {

		// Needs a child named "Follow" on the chosen bicycle. Without it target stays null and
		// LateUpdate does nothing.
		target = GameManager.Instance.player.transform.FindChild("Follow");
		
	}

	/// <summary>
	/// LateUpdate runs after the target has moved this frame, which prevents camera jitter.
	/// </summary>
	public void LateUpdate()
{
    // Early out if we don't have a target
    if (!target)
        return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;

		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

    // Damp the rotation around the y-axis
	currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

    // Damp the height
	currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);

    // Convert the angle into a rotation
    var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

    // Set the position of the camera on the x-z plane to:
    // distance meters behind the target
	transform.position = target.position;
	// Sets only the horizontal offset here; the height is replaced on the next line.
	transform.position -= currentRotation * Vector3.forward * distance;

    // Set the height of the camera
	transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);

    // Always look at the target
	transform.LookAt (target);
}

}
