/*
 * A hidden three-click reaction on this object. The first two clicks within 8 units of the player
 * play Pika. The third plays Pikacu and runs a timed spawn sequence, after which further clicks
 * are ignored.
 */
using UnityEngine;
using System.Collections;

public class Pikacu : MonoBehaviour {

    private int clickcount = 0;
    private bool pikaccued = false;



    public GameObject KesikElektrik;
    public GameObject GalrovoHoca;



    void Update()
    {

        IsClicked();
    }


    public void IsClicked()
    {

        // Once the sequence has started, clicks are no longer checked.
        if (pikaccued)
            return;

        if (!GameManager.Instance.Player.CanControl)
            return;


        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject == gameObject)
                {

                    // Distance is measured from this object's own position to the player and must
                    // be 8 units or less.
                    if (Vector3.Distance(hit.transform.position, GameManager.Instance.Player.transform.position) <= 8)
                    {
                        // clickcount goes from 0 to 1 to 2 on the first two clicks; the third
                        // click finds 2 and takes the else branch.
                        if (clickcount < 2)
                        {
                            SoundManager.Instance.Play("Pika");
                            clickcount++;
                        }
                        else
                        {
                            SoundManager.Instance.Play("Pikacu");
                            StartCoroutine(Piikaaacuuu());
                            pikaccued = true;
                          
                        }

                    }
                    else
                    {
                        MessageManager.Instance.Error("Çok uzaktayım");
                    }
                }
            }
        }

    }


    /// <summary>
    /// Timeline after the third click: at 0.5 s KesikElektrik appears and is removed 7.5 s later;
    /// at 3 s GalrovoHoca appears at a fixed pose, scaled to 2.5.
    /// </summary>
    IEnumerator Piikaaacuuu()
    {
       
        yield return new WaitForSeconds(.5f);
        GameObject go = Instantiate(KesikElektrik, Vector3.zero, Quaternion.identity) as GameObject;

        // The removal is scheduled from this moment, so the effect lives 7.5 s regardless of the
        // waits below.
        Destroy(go,7.5f);
        yield return new WaitForSeconds(2.5f);

        GameObject galrovo = Instantiate(GalrovoHoca, new Vector3(-2.91f, -3.77f, 14.12f), Quaternion.Euler(0, 231, -3)) as GameObject;
        galrovo.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);

        // The final wait only delays the log line.
        yield return new WaitForSeconds(5f);

        Debug.Log("böö göster");
    }
}
