/*
 * Spawns the Cars entry chosen by PlayerPrefs "select", counted from one.
 */
using UnityEngine;

public class SozdanieAvto : MonoBehaviour {
	int car;
	public GameObject[] Cars;


	void Start () {
		car = PlayerPrefs.GetInt ("select");
		Instantiate(Cars[car - 1]);
	}

}
