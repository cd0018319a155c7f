/*
 * Two seconds after start, it activates the GameObject that holds the bo image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Elektrik : MonoBehaviour {


    public Image bo;
	// Use this for initialization
	void Start () {
        StartCoroutine(Started());
	}

    IEnumerator Started()
    {
        yield return new WaitForSeconds(2f);
        bo.gameObject.SetActive(true);
        
    }


}
