/*
 * Picks the cursor every frame: first normal, then click while the left button is held, then
 * investigate when the pointer is over a collider in layerMask within 500 units. The last call
 * wins, so investigate outranks click.
 */
using UnityEngine;

public class CustomCursor : MonoBehaviour {



    public Texture2D MouseNormal;
    public Texture2D MouseClick;
    public Texture2D MouseInvestigate;

    private CursorMode cursorMode;

    public LayerMask layerMask;
 

	// Update is called once per frame
	void Update () {

        Cursor.SetCursor(MouseNormal, Vector2.zero, cursorMode);


        if (Input.GetMouseButton(0))
        {
            Cursor.SetCursor(MouseClick, Vector2.zero, cursorMode);
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, 500f, layerMask))
        {
            Cursor.SetCursor(MouseInvestigate, Vector2.zero, cursorMode);
        }


	
	}
}
