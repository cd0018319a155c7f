using UnityEngine;

public class EventBase : MonoBehaviour
{
    public bool EventActive = false;// False means Not Started
    public GameObject Target;// Target işaretlenmeli
    public string Content;// açıklama
    public string Title;// Baslik
    public int EventTime;// Görevin süresi
    public bool WeAffect;// Event bizi etkiliyorsa true -1 diger durumda false
    public float Distance;// Mesafe
    public int Point;// Kazanilan Veya Kaybedilen
    public float StunDuration;// Sersemleme süresi
    public Table Other;// Eğer WeAffect false ise sersemleme uygulanacak masa, Master side'da GameManagerden atanacak
    public bool TurnBack;// Masa arkasındaysa ve bu değer true ise iki görevin de yapılması lazım

    protected float Sure;
    protected bool Done;
    protected bool Done2;
    CanvasController controller;
    protected bool TimeUp;
    protected bool clickused;
    // Use this for initialization
    void Start()
    {
        // Sure is the live countdown in seconds; EventTime stays as the configured length shown on
        // the canvas.
        Sure = EventTime;
        controller = FindObjectOfType<CanvasController>();
        OnStart();
    }

    protected virtual void OnStart()
    {

    }

    // Boundle'da çoğu şeyin Awake'de implement edilmesini seçtim
    private void Awake()
    {
        OnAwake();
    }

    bool started;

    // Update is called once per frame
    void Update()
    {
        OnUpdate();
    }

    protected virtual void OnUpdate()
    {
        // Reset each frame so a single click is consumed by only one handler; subclasses read it
        // after base.OnUpdate.
        clickused = false;
        if (!EventActive || TimeUp )// EventBase her masada target atanarak birer adet instantiate edilir, eğer event'in olduğu masada aktif değilsek hiçbir şey yapma
        {
            return;
        }
        // Fills the mission panel once, on the first active frame rather than in Start, since
        // EventActive may be set later.
        if (!started && EventActive)
        {
            started = true;
            controller.time = EventTime;
            controller.HasMission = true;
            controller.Text = Content;
            controller.Title = Title;
        }

        Sure -= Time.deltaTime;

        if (Sure <= 0)
        {
            // OnTimeUp sets TimeUp and destroys this component, but the click checks below still
            // run in this same frame.
            OnTimeUp();
        }

        if (IsClicked(Target))
        {
            clickused = true;
            OnDone();
        }
        else if (IsClickedChild(GameManager.Instance.Table.gameObject) && TurnBack && Done)
        {
            clickused = true;
            OnDone2();
        }
    }

    protected virtual void OnAwake()
    {

    }

    protected virtual void OnDone2()
    {
        Debug.Log("Done2");

        Done2 = true;
        CheckDone();
    }
    protected virtual void OnDone()
    {
        Debug.Log("Done1");
        Done = true;
        CheckDone();
    }

    protected void CheckDone()
    {
        // Finishing early just zeroes the timer; the success or failure outcome is decided in
        // OnTimeUp on the next frame.
        if ((TurnBack ? Done && Done2 : Done) && CheckSpecialDone())
        {
            Sure = 0;
        }
    }

    protected virtual bool IsClickedChild(GameObject go)
    {
        if (!GameManager.Instance.Player.CanControl)// Player bir başkasına hizmet ederken masalara tıklanmamalı
        {
            return false;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject == go)
                {
                    // Distance is measured from the table's first child, so the clicked object
                    // must have at least one child.
                    if (Vector3.Distance(hit.transform.GetChild(0).position, GameManager.Instance.Player.transform.position) <= Distance)// Görevde belirlenen mesafeden kısa ise
                    {
                        SoundManager.Instance.Play("Pop");
                        return true;
                    }
                    else
                    {
                        MessageManager.Instance.Error("Çok uzaktayım"); // Çok uzaktaysak hata mesajı ver
                    }
                }
            }
        }
        return false;
    }
    protected virtual bool IsClicked(GameObject go)
    {
        if (!GameManager.Instance.Player.CanControl)// Player bir başkasına hizmet ederken masalara tıklanmamalı
        {
            return false;
        }
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform.gameObject == go)
                {
                    // Unlike IsClickedChild, distance here is measured from the clicked object
                    // itself.
                    if (Vector3.Distance(hit.transform.position, GameManager.Instance.Player.transform.position) <= Distance)// Görevde belirlenen mesafeden kısa ise
                    {
                        SoundManager.Instance.Play("Pop");
                        return true;
                    }
                    else
                    {
                        MessageManager.Instance.Error("Çok uzaktayım"); // Çok uzaktaysak hata mesajı ver
                    }
                }
            }
        }
        return false;
    }

    protected virtual bool CheckSpecialDone()
    {
        return true;
    }

    protected virtual void OnTimeUp()
    {
        // Same condition as CheckDone, so running out of time without all required steps counts as
        // failure.
        if ((TurnBack ? Done && Done2 : Done) && CheckSpecialDone())// Eğer event require etmişse hem Eventin kendi check'i hem ikisinin de yapılması gerekiyor.
        {
            OnEventCompleted();
        }
        else
        {
            OnEventFailed();
        }
        TimeUp = true; // Polish - duran kutunun silinmesi
    }

    protected virtual void OnEventFailed()// Event başarısız olduysa
    {
        controller.HasMission = false;// Polish - görev arayüznden görev temizlendi
        // Failure always stuns the player's own table, whatever WeAffect says.
        GameManager.Instance.Table.Stun(StunDuration);

        // Polish - Sadece event (Masa aktif kalmaya devam edecek)
        Destroy(this);
    }
    protected virtual void OnEventCompleted()// Event başarıyla tamamlandıysa
    {
        controller.HasMission = false;// Polish - görev arayüznden görev temizlendi
        if (WeAffect)
        {
            // With WeAffect the reward is points; otherwise Other must be assigned or this throws.
            GameManager.Instance.Table.Point += Point;
        }
        else
        {
            // ya da affect ettiği masadan puan düşür.
            Other.Stun(StunDuration);
        }
        MessageManager.Instance.Info("Görev tamamlandı"); // Mission Completed Message

        // Polish - sadece event (Masa aktif kalmaya devam edecek)
        Destroy(this);
    }
}
