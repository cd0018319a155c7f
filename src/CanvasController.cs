/*
 * Drives the quest HUD. Each frame it copies the public Text and Title into their labels and shows
 * the quest canvas only while HasMission is true. A repeating timer counts time down once per
 * second.
 */
using UnityEngine;
using UnityEngine.UI;


public class CanvasController : MonoBehaviour
{


    public  bool HasMission = false;

    public bool Mission = false;

    public string Text;
    public string Title;

    public int time;

    private GameObject PanelText;
    private GameObject PanelContentText;
    private Canvas QuestCanvas;
    private Text TitleText;
    private Text TimerText;

    // Use this for initialization
    void Start()
    {
        // GameObject.Find only returns active objects, so PanelText is looked up before it is
        // hidden.
        QuestCanvas = GameObject.Find("QuestCanvas").GetComponent<Canvas>();
        PanelText = GameObject.Find("PanelTam/PanelText");
        PanelContentText = GameObject.Find("PanelTextContent");
        TimerText = GameObject.Find("TimerText").GetComponent<Text>();
        TitleText = GameObject.Find("Title").GetComponent<Text>();
        PanelText.SetActive(false);

        // The first tick comes after 1 s and then one every 1 s; each tick lowers time by one and
        // prints it.
        InvokeRepeating("Timer", 1f, 1f);

    }

    public void Timer()
    {
        time--;
        TimerText.text = time.ToString();


    }

    // Update is called once per frame
    void Update()
    {
        ShowHide();
    }

    public void ShowHide()
    {
        PanelContentText.GetComponent<Text>().text = Text;
        TitleText.text = Title;
        QuestCanvas.enabled = HasMission;
    }

    public void PanelShowHide()
    {
            PanelText.SetActive(!PanelText.activeSelf);
    }




}
