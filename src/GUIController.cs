/*
 * Steps the menus through their panels: main menu, character customisation, DravafenPanel, then
 * HareketBilgileri. At that last step the camera switches to free WASD control and the tables
 * start reacting to the mouse.
 */
using UnityEngine;
using UnityEngine.UI;
public class GUIController : MonoBehaviour {

    public GameObject GamePanel;
    public GameObject CharacterCustom;
    public GameObject DravafenPanel;
    public GameObject HareketBilgileri;


    // Use this for initialization
    void Start()
    {
        // Panels are found before they are hidden because GameObject.Find skips inactive objects.
        DravafenPanel = GameObject.Find("DravafenPanel");
        HareketBilgileri = GameObject.Find("HareketBilgileri");
        GamePanel = GameObject.Find("GamePanel");
        CharacterCustom = GameObject.Find("CharacterPanel");
        DravafenPanel.SetActive(false);
        HareketBilgileri.SetActive(false);
        CharacterCustom.SetActive(false);
    }

    public void StartClicked()
    {
        GamePanel.SetActive(false);
        CharacterCustom.SetActive(true);
    }

    public void Dravafen()
    {
        DravafenPanel.SetActive(true);
        CharacterCustom.SetActive(false);
    }


    public void HareketBilgileriSet()
    {
        DravafenPanel.SetActive(false);
        HareketBilgileri.SetActive(true);
        // The camera Animator is turned off first so that it no longer drives the transform set on
        // the next lines.
        GameObject.Find("Main Camera").GetComponent<Animator>().enabled = false;
        GameObject.Find("Main Camera").transform.position = new Vector3(-37.5f , 15.3f , -46.7f );
        GameObject.Find("Main Camera").transform.eulerAngles = new Vector3(45f , 0f , 2f);
        GameObject.Find("Main Camera").GetComponent<CameraController>().enabled = true;
        MouseEnter.Touch  = true;
    }
}
