using UnityEngine;
// Bu sahneye eklenmeli - (EVENT)// Bu component masa secildikten sonra acilacak bir sahnede bulunmali (eventi test edebilmek icin ordan fikir aldim)
public class Yukle : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Runs in Start, so GameManager.TableID must already be set when this scene loads.
        var tableID = GameManager.Instance.TableID;// Oncelikle stage secildiginde GameManager icindeki masa id'sini aliyoruz
        Table[] tables = FindObjectsOfType<Table>();// Sahnede var olan masalar
        foreach (Table table in tables) // For each ile tek tek geziyoruz
        {
            // If no table matches, GameManager.Table is left as it was, and events that use it
            // will fail.
            if (table.ID == tableID) // Gezdigimiz masalarin id'si, GameManager'den tutulan masaya esitse
            {
                GameManager.Instance.Table = table; // GameManager icindeki total masaya atamasini yapiyoruz.
                break; // Dongu bitti
            }
        }
    }
}
