using UnityEngine;

public class ColorContainer : MonoBehaviour  {

	public Color	bg;
	public Color[]	splashes;	
	public Color	bubl;

	// Use this for initialization
	void Start () {		
	}

	// Update is called once per frame
	void Update () {		
	}

	public Color GetRandColorSplash(){
		if (splashes.Length == 0)
			return Color.gray;

		return splashes[Random.Range(0, splashes.Length)];
	}
}
