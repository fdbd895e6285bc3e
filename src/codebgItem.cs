using UnityEngine;

public class codebgItem : MonoBehaviour {

	public bool endd = false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Another script sets this flag; the sprite is hidden on the next frame and the flag
		// reset.
		if (endd == true)
			{
			gameObject.GetComponent<UISprite>().enabled = false;
			endd = false;}
	}
}
