using UnityEngine;

public class TableBar : MonoBehaviour
{

    public GameObject Table;

    // Update is called once per frame
    public void Update()
    {
        //TableBar localScale'inin y'si 1.25
        transform.GetChild(0).localScale = new Vector3(Table.GetComponent<Table>().Percentage, transform.localScale.y, transform.localScale.z);// Masa puanı
        
    }
}
