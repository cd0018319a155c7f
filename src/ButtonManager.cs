/*
 * Handles the menu buttons: they switch the main menu panels, quit, and toggle a music flag whose
 * icon is dimmed. Once a character is built, Ready hands its chosen sprites to ChatManager and
 * shows the next panel through GUIController.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {

	public GameObject AnaPanel;
	public GameObject ProfilePanel;
    public GameObject PlayerPanel;
    public GameObject CreditPanel;

	public bool b_music = true;
	
	public void ClickPlay()
	{
		AnaPanel.SetActive(false);
        CreditPanel.SetActive(false);
        ProfilePanel.SetActive(true);
		PlayerPanel.SetActive(true);
	}

    public void ExitClick()
    {
        Application.Quit();
    }

    public void CreditClick()
    {
        CreditPanel.SetActive(true);
        AnaPanel.SetActive(false);
    }

	/// <summary>
	/// Only the flag and the icon's alpha change here: off gives alpha 0.5 and on gives 1, with the
	/// colour's RGB kept.
	/// </summary>
	public void MusicClick(GameObject go)
	{
		b_music = !b_music;
		if(!b_music)
		{
			go.GetComponent<Image>().color = new Color(go.GetComponent<Image>().color.r, go.GetComponent<Image>().color.g, go.GetComponent<Image>().color.b, .5f);
		}
		else
		{
			go.GetComponent<Image>().color = new Color(go.GetComponent<Image>().color.r, go.GetComponent<Image>().color.g, go.GetComponent<Image>().color.b, 1);
		}
	}

    /// <summary>
    /// The sprites are read from scene objects found by name, so those objects must be active. They
    /// fill the static ChatManager fields that are later painted onto the chat avatar.
    /// GUIController must sit on this same GameObject.
    /// </summary>
    public void Ready()
    {
        Sprite player = GameObject.Find("Player").GetComponent<Image>().sprite;
        Sprite sac = GameObject.Find("Sac").GetComponent<Image>().sprite;
        Sprite tpSakal = GameObject.Find("SakalTop").GetComponent<Image>().sprite;
        Sprite sakal = GameObject.Find("Sakal").GetComponent<Image>().sprite;
        ChatManager.Sakal = sakal;
        ChatManager.Sac = sac;
        ChatManager.Player = player;
        ChatManager.SakalTop = tpSakal;
        GetComponent<GUIController>().Dravafen();
    }
	
	
}
