using UnityEngine; 
 
public class nachalonachal : MonoBehaviour 
{ 
    public GameObject car; 
	// Use this for initialization 
	void Start () 
	{ 
        Instantiate(car); 
	} 
} 
