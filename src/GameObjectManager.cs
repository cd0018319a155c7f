/*
 * Holds the chat canvas prefab that ChatManager fetches from the object named Manager.
 */
using UnityEngine;

public class GameObjectManager : MonoBehaviour {

    public GameObject CanvasChatPanel;	
}
