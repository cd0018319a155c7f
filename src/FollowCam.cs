using UnityEngine;
// Component to make the camera follow the player
public class FollowCam : MonoBehaviour
{
    public Transform Player;

    Vector3 diff;
    // Use this for initialization
    void Start()
    {
        // The offset is captured once at start, so the camera keeps its starting framing relative
        // to the player.
        diff = transform.position - Player.position;// Find the differences between this object and the player
    }

    // Update is called once per frame
    void Update()
    {
        //Follow the player with a differences
        transform.position = Vector3.Lerp(transform.position, Player.position + diff, 10 * Time.deltaTime);
    }
}
