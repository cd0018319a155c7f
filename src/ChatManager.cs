/*
 * Runs a dialogue at a table: a left click on this object near the player opens the chat canvas.
 * Lines then alternate between ITalks for the player and TargetCharTalks for the other party,
 * sharing one Index. Each line is typed one character every 0.05 s through KeyList, AddPls and
 * OkIAdding, and Space moves on only once LineDone is set. Every instance polls input, so the
 * static gameObjectName marks which one owns the open chat.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ChatManager : MonoBehaviour
{

    #region Variable
    public List<string> ITalks = new List<string>();
    public List<string> TargetCharTalks = new List<string>();
    public List<char> KeyList = new List<char>();

    public static Sprite Player;
    public static Sprite Sac;
    public static Sprite SakalTop;
    public static Sprite Sakal;
    
    public Sprite TargetCharAvatar;
    public string Name;
    public GameObject TalkPeople;
    public Text Speech;
    public int NextTalk = 0;
    private int index;
    public bool LineDone;
    public bool isDone;
    public bool NextOrder;

	/// <summary>
	/// This flag is static, so across all instances only the first click on the game manager's
	/// table loads its dialogue from the Masalar object. Later clicks there raise a random event
	/// instead.
	/// </summary>
	private static bool butfirst = true;

    public int Index
    {
        get { return index; }
        // A value past the last line ends the chat: control returns to the player and the chat
        // canvas is destroyed, while index stays where it was. A negative value sets index to
        // ITalks.Count.
        set
        {
            if (value > ITalks.Count - 1)
            {
                gameObjectName = gameObject.name;
                GameManager.Instance.Player.CanControl = true;
                Destroy(GameObject.FindWithTag("CanvasChat"));
            }

            else if (value < 0)
            {
                index = ITalks.Count;
            }

            else
            {
                index = value;
            }
        }
    }
    
    public static string gameObjectName;
    private int otherIndex = 0;
    public GameObject CanvasChatPanel;
    #endregion

    // Use this for initialization
    void Start()
    {

        CanvasChatPanel = GameObject.Find("Manager").GetComponent<GameObjectManager>().CanvasChatPanel;

        LineDone = false;

    }


    public void StartMap()
    {

        gameObjectName = gameObject.name;
        // A closed chat can leave its last line queued; a new chat must not type it.
        KeyList.Clear();
        isDone = true;

    }
   
    
    public void IsClickedChild()
    {

        // No chat opens while an event runs or while the player is locked, as happens during an
        // open chat.
        if (EventManager.Instance.EventActive)
            return;

        if(!GameManager.Instance.Player.CanControl)
            return;


        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject == gameObject)
                {
                    // Distance is measured from this object's first child to the player and must
                    // be 8 units or less.
                    if (Vector3.Distance(hit.transform.GetChild(0).position,
                        GameManager.Instance.Player.transform.position) <= 8)
                    {
                        SoundManager.Instance.Play("Pop");

                        if (GetComponent<Table>() == GameManager.Instance.Table)
                        {
							if(butfirst)
							{
								ITalks = GameObject.Find("Masalar").GetComponent<ChatManager>().ITalks;
								TargetCharTalks = GameObject.Find("Masalar").GetComponent<ChatManager>().TargetCharTalks;
								butfirst = false;
							}
							else
							{
								EventManager.Instance.RandomEvent();
								return;
							}
                        }

                        // A click while PanelChat exists only plays the sound.
                        if (!GameObject.Find("PanelChat"))
                        {
                            if (GameObject.FindWithTag("MessageCanvas"))
                            {
                                Destroy(GameObject.FindWithTag("MessageCanvas"));
                            }
                            GameManager.Instance.Player.CanControl = false;

                            Instantiate(CanvasChatPanel, Vector3.zero, transform.rotation);

                            // These lookups come after Instantiate so that objects from the new
                            // canvas can be found by name. The avatar then takes the static
                            // sprites set by ButtonManager.Ready.
                            Speech = GameObject.Find("SpeechPanel").GetComponent<Text>();
                            TalkPeople = GameObject.Find("TalkPeople2");



                            Debug.Log("Nasıl olmaz ?");
                            GameObject.Find("Skin").GetComponent<Image>().sprite = Player;
                            GameObject.Find("Beard").GetComponent<Image>().sprite = Sakal;
                            GameObject.Find("Hair").GetComponent<Image>().sprite = Sac;
                            GameObject.Find("Mustage").GetComponent<Image>().sprite = SakalTop;


                            TalkPeople.GetComponent<Image>().sprite = hit.transform.GetComponent<Table>().JammerPhoto;

                            StartMap();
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


    void Update()
    {


        IsClickedChild();



        // Space counts only for the instance that owns the chat and only once the current line has
        // finished typing. It advances otherIndex and clears the text so that the branch below
        // types the next line.
        if (Input.GetKeyDown(KeyCode.Space) && gameObjectName == gameObject.name  && LineDone)
        {
            otherIndex += 1;
            SoundManager.Instance.Play("Pop");
            isDone = true;
            Speech.text = string.Empty;
            LineDone = false;
        }
        // otherIndex alternates the speakers: 0 types ITalks[Index] and 1 types
        // TargetCharTalks[Index], while reaching 2 moves Index on and goes back to 0. Trace: 0
        // gives ITalks[0]; Space gives 1 and TargetCharTalks[0]; Space gives 2, so Index becomes 1
        // and ITalks[1] is typed.
        if (isDone)
        {
            if (otherIndex % 2 == 0) // Karakter 1 talk
            {
                if (otherIndex == 2)
                {
                    Index++;
                    SoundManager.Instance.Play("Pop");
                    otherIndex = 0;
                }
                foreach (char c in WriteLine(ITalks[Index]))
                {
                    KeyList.Add(c);
                }
                isDone = false;
                AddPls();

                // The other party's portrait is hidden while the player speaks and is shown with
                // TargetCharAvatar for their reply.
                TalkPeople.GetComponent<Image>().enabled = false;
            }
            else // Karakter 2 Talk
            {
                if (otherIndex == 2)
                {
                    Index++;
                    otherIndex = 0;
                }
                TalkPeople.GetComponent<Image>().enabled = true;
                TalkPeople.GetComponent<Image>().overrideSprite = TargetCharAvatar;
                foreach (char c in WriteLine(TargetCharTalks[Index]))
                {
                    KeyList.Add(c);
                }
                isDone = false;
                AddPls();
            }



        }


    }

    public void AddPls()
    {
        // Each call types one character after 0.05 s, so a 20-character line takes about 1 s.
        Invoke("OkIAdding", 0.05f);
    }

    public void OkIAdding()
    {


        // When Speech has been destroyed, the queue is left as it is and LineDone stays false,
        // which ends the typing chain.
        if (KeyList.Count > 0)
        {
            if (Speech)
            {
                Speech.text += KeyList[0];
                KeyList.Remove(KeyList[0]);
                AddPls();

            }
        }

        else
        {
            LineDone = true;
        }


    }

    public IEnumerable<char> WriteLine(string fullWord)
    {

        for (int i = 0; i < fullWord.Length; i++)
        {
            yield return fullWord[i];
        }
    }

}
