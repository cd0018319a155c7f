/*
 * Handles the tables in the menu scene. While the static Touch flag is on, hovering tints the
 * child named Box001 red and then back to white. Clicking stores a table number in GameManager and
 * loads the Main scene.
 */
using UnityEngine;

public class MouseEnter : MonoBehaviour 
{
    /// <summary>
    /// Set by GUIController.HareketBilgileriSet; until then all three handlers do nothing.
    /// </summary>
    public static bool Touch = false;
    void OnMouseEnter()
    {
        if(Touch)
        {
            foreach (Transform child in transform)
            {
                if (child.gameObject.name == "Box001")
                {
                    child.gameObject.renderer.material.color = Color.red;
                }
            }
        }
    }

    void OnMouseExit()
    {
        if(Touch)
        {


            foreach (Transform child in transform)
            {
                if (child.gameObject.name == "Box001")
                {
                    child.gameObject.renderer.material.color = Color.white;
                }
            } 
        }
    }



    void OnMouseDown()
    {
        if (Touch)
        {
            // The object name is split on 'a' and the third piece is parsed, so "Masa3" gives 3.
            GameManager.Instance.TableID = int.Parse(this.gameObject.name.Split('a')[2]);
            Application.LoadLevel("Main");
        }
    }



}
