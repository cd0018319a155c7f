/*
 * Steers the Player transform along the Yollar waypoints while StartMoving is set, turning toward
 * the current point each frame and advancing once within minimumDistance. After the last point it
 * stops and resets to the first. OnDrawGizmos draws the route in the editor.
 */
using UnityEngine;

public class YolBulucu : MonoBehaviour {

    public float minimumDistance = 3.0f;
    public float moveSpeed = 5f;
    public float rotateSpeed = 5f;
    public Transform Player;
    public Transform[] Yollar;

    public bool StartMoving = false;

    public int currentPathIndex = 0;public bool other;
    Vector3 tmpPos;

    private void Update()
    {
        if (StartMoving)
        {
            MoveToPath();
        }
    }

    public void MoveToPath()
    {
        Quaternion lookRotation =
    Quaternion.LookRotation(Yollar[currentPathIndex].position - Player.position);

        Player.rotation = Quaternion.Slerp(Player.rotation,
                                    lookRotation,
                                    rotateSpeed * Time.deltaTime);
        // With other set, MoveTowards heads straight to the point; otherwise the player walks
        // along its still-turning facing, so the path can curve.
        if (other)
        {
            float step = moveSpeed * Time.deltaTime;
            Player.position = Vector3.MoveTowards(Player.position, Yollar[currentPathIndex].position, step);
        }
        else
        {
            Player.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
        }


        if (Vector3.Distance(Player.position, Yollar[currentPathIndex].position) < minimumDistance)
        {
            currentPathIndex++;
        }

        // Checked after the increment, so with three points, reaching the last makes the index 3
        // and ends the trip that frame.
        if (currentPathIndex == Yollar.Length)
        {
            StartMoving = false;
            currentPathIndex = 0;
        }
    }

    void OnDrawGizmos() 
    {


            if (Yollar.Length > 1)
            {
                foreach (Transform item2 in Yollar)
                {
                    Gizmos.DrawSphere (item2.position, 1);
                }

                // tmpPos keeps its value between gizmo calls, so the first red line starts at the
                // previous call's last point; the green line joins first and last.
                foreach (Transform item in Yollar) 
                {                   
                    Debug.DrawLine (tmpPos, item.position, Color.red);
                    tmpPos = item.position;
                }
                Debug.DrawLine (Yollar[0].position, Yollar[Yollar.Length -1].position, Color.green);
            }
    }
}
