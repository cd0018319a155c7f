/*
 * Shows a timed notification by instantiating the Message prefab and filling the panel named
 * MessagePanel: child 0 holds the text and child 1 the icon. Only one notification exists at a
 * time, so a call made while temp is still alive is dropped. After its timed Destroy, temp reads
 * as null again.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageManager : ManagerBase<MessageManager>
{
    public GameObject Message;
    public Sprite ErrorImage, InfoImage;
    private GameObject temp;

    /// <summary>
    /// Bildirim verir
    /// </summary>
    /// <param name="message">Bildirim mesajı</param>
    /// <param name="Time">Saniye cinsinden gözükme süresi</param>
    public void Error(string message, float Time)
    {
        if (temp == null)
        {
            temp = Instantiate(Message, Message.transform.position, Quaternion.identity) as GameObject;
            // Error leaves the text colour as the prefab has it, since each message is a fresh
            // instance.
            GameObject.Find("MessagePanel").GetComponent<Image>().color = Color.black;
            GameObject.Find("MessagePanel").transform.GetChild(0).GetComponent<Text>().text = message;
            GameObject.Find("MessagePanel").transform.GetChild(1).GetComponent<Image>().sprite = ErrorImage;
            Destroy(temp, Time);
        }
        
    }

    public void Error(string message)
    {
        // The default display time is 2 seconds.
        Error(message, 2f);
    }


    /// <summary>
    /// Bildirim verir
    /// </summary>
    /// <param name="message">Bildirim mesajı</param>
    /// <param name="Time">Saniye cinsinden gözükme süresi</param>
    public void Info(string message, float Time)
    {
        if (temp == null)
        {
            temp = Instantiate(Message, Message.transform.position, Quaternion.identity) as GameObject;
            GameObject.Find("MessagePanel").GetComponent<Image>().color = new Color(255, 255, 255);
            // Info sets the text colour to black, unlike Error.
            GameObject.Find("MessagePanel").transform.GetChild(0).GetComponent<Text>().color = Color.black;
            GameObject.Find("MessagePanel").transform.GetChild(0).GetComponent<Text>().text = message;
            GameObject.Find("MessagePanel").transform.GetChild(1).GetComponent<Image>().sprite = InfoImage;
            Destroy(temp, Time);
        }
    }

    public void Info(string message)
    {
        Info(message, 2f);
    }
}
