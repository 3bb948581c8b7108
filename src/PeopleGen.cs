/*
 * Spawns one to four passenger objects at this object's position, one per frame, cycling through
 * the prefab array with an index kept in PlayerPrefs so the next spawner continues the sequence.
 * When a body enters the trigger and then nearly stops inside it, the fare is saved, the
 * passengers are destroyed and a "+ amount" label shows while the timer runs down.
 */
using UnityEngine; 
 
public class PeopleGen : MonoBehaviour { 
 
    public GameObject[] cheloveki; 
    public GUIStyle schet; 
 
    private GameObject[] Ludi; 
    private int passazhirov; 
    private int pass; 
    private int chelovek; 
    private int zaproezd; 
    private int mony; 
    private float timer; 
    private bool ostanovka; 
    private bool zaversheno; 
 
    void Start ()
	{ 
        ostanovka = false; 
        zaversheno = false; 
        // Integer Range excludes its maximum, giving 1 to 4; three passengers make fare and money
        // 60.
        passazhirov = Random.Range(1, 5); 
        zaproezd = 20 * passazhirov; 
        mony = 20 * passazhirov; 
        chelovek = 0; 
 
        Ludi = new GameObject[passazhirov]; 
 
        pass = PlayerPrefs.GetInt("pass"); 
    } 
 
    
    void Update () 
    { 
        // chelovek is the next free slot in Ludi.
        if (passazhirov > 0)
		{ 
            Ludi[chelovek] = Instantiate(cheloveki[pass], transform.position, transform.rotation) as GameObject; 
            chelovek++; 
            // With 3 prefabs, index 2 becomes 3, then wraps to 0.
            if (pass <= cheloveki.Length - 1) 
            { 
                pass++; 
            } 
            if (pass > cheloveki.Length - 1) 
            { 
                pass = 0; 
            } 
            passazhirov--; 
        } 
        // zaversheno makes the index save happen only once.
        if (passazhirov == 0 && !zaversheno) 
        { 
            PlayerPrefs.SetInt("pass", pass); 
            zaversheno = true; 
        } 
    } 
 
    void OnTriggerEnter(Collider Other) 
    { 
        ostanovka = true; 
    } 
 
    void OnTriggerStay(Collider Other)
	{ 
        // ostanovka is cleared here, so this runs once per entry even while the body stays
        // stopped.
        if (Other.attachedRigidbody.velocity.magnitude < 0.05f && ostanovka)
		{ 
            PlayerPrefs.SetInt("zaproezd", zaproezd); 
            DestroyPeople(); 
            timer = 4f; 
            ostanovka = false; 
        } 
    } 
 
    void DestroyPeople() 
    { 
        // Each branch leaves Ludi empty, so later calls do nothing.
        if (Ludi.Length == 1)
		{ 
            Destroy(Ludi[0]); 
            Ludi = new GameObject[0]; 
        } 
        if (Ludi.Length == 2) 
        { 
            Destroy(Ludi[0]); 
            Destroy(Ludi[1]); 
            Ludi = new GameObject[0]; 
        } 
        if (Ludi.Length == 3) 
        { 
            Destroy(Ludi[0]); 
            Destroy(Ludi[1]); 
            Destroy(Ludi[2]); 
            Ludi = new GameObject[0]; 
        } 
        if (Ludi.Length == 4) 
        { 
            Destroy(Ludi[0]); 
            Destroy(Ludi[1]); 
            Destroy(Ludi[2]); 
            Destroy(Ludi[3]); 
            Ludi = new GameObject[0]; 
        } 
        if (Ludi.Length == 5) 
        { 
            Destroy(Ludi[0]); 
            Destroy(Ludi[1]); 
            Destroy(Ludi[2]); 
            Destroy(Ludi[3]); 
            Destroy(Ludi[4]); 
            Ludi = new GameObject[0]; 
        } 
    } 
 
	void OnGUI()
	{
		float h = Screen.height;
		// A 1080-pixel-high screen gives a font size of 69.
		schet.fontSize = (int)(h / 15.6f); 
		
        if (timer > 0)
		{ 
            // The timer drops only on repaint events, once per drawn frame.
            if (Event.current.type == EventType.Repaint) {timer -= Time.fixedDeltaTime;}
			GUI.Label(new Rect(Screen.width * 0.41f, Screen.height * 0.127f, Screen.height * 0.3f, Screen.height * 0.1f), "+ " + mony, schet); 
          
        } 
	} 
} 
