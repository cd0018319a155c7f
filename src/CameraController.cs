/*
 * Pans the camera across the ground plane with WASD. GUIController enables this component after it
 * turns off the camera's Animator.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{

    public LayerMask layerMask;
    public GameObject SelectedGameObject;
    public float CameraSpeed = 3;
	
	// Update is called once per frame
	void Update () {

        

        // Each key shifts world X or Z by CameraSpeed units per second. At speed 3 and 60 fps that
        // is 0.05 per frame, and two held keys add up to a diagonal move.
        if (Input.GetKey(KeyCode.D))
        {

            transform.position = new Vector3(transform.position.x + CameraSpeed*Time.deltaTime,transform.position.y,transform.position.z);
        }

        if (Input.GetKey(KeyCode.A))
        {

            transform.position = new Vector3(transform.position.x - CameraSpeed*Time.deltaTime,transform.position.y,transform.position.z);
        }

        if (Input.GetKey(KeyCode.W))
        {

            transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z + CameraSpeed*Time.deltaTime);
        }

        if (Input.GetKey(KeyCode.S))
        {

            transform.position = new Vector3(transform.position.x ,transform.position.y,transform.position.z - CameraSpeed * Time.deltaTime);
        }
	}
}
