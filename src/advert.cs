using UnityEngine;

public class advert : MonoBehaviour {
	private int forcead=0;
	private int adshown=0;
	// Use this for initialization
	void Start () {
	
	}
}
