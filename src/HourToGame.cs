/*
 * Shows an in-game clock that advances TimePerSecond game seconds for each real second.
 */
using UnityEngine;
using UnityEngine.UI;

public class HourToGame : MonoBehaviour
{
    public int StartHour = 48;
    public int ConvertedSecond = 900;
    private float TimePerSecond;
	public Text text;
	public string CurrentClock; //hangi saatteyiz?
	public float CurrentTime;
	
	// Use this for initialization
	void Start ()
	{
	    // This is integer arithmetic: with the defaults, 48·3600 = 172800, then / 900 = 192, then
	    // / 60 = 3.
	    TimePerSecond = (StartHour*60*60)/ConvertedSecond/60;
	}
	
	// Update is called once per frame
	void Update ()
	{
		CurrentTime += TimePerSecond * Time.deltaTime;
		// CurrentTime is in seconds, so 3725 gives "01:02:05", and the hours do not wrap at 24.
		CurrentClock = string.Format("{0:00}:{1:00}:{2:00}", Mathf.Floor(CurrentTime / 3600), Mathf.Floor(CurrentTime / 60) % 60, Mathf.Floor(CurrentTime % 60));
		text.text = CurrentClock;
	}
}
