/*
 * Puts the coloured splashes that hits leave on blocks, turned along the hit. A splash on a block
 * that is not STATIC becomes the block's child and moves with it. It can also start a splash
 * generator at the hit.
 */
using System.Collections.Generic;
using UnityEngine;

public class SplashDirector : MonoBehaviour {

	public GameObject prefab_splash;
	public SplashGenerator prefab_splash_generator;

	List<Spash> splashes = new List<Spash> ();

	public void AddSplash(Vector2 pos, Color color, Vector2 relative_velocity, BlockSplashed bls, bool sg){
		GameObject go_splash = Instantiate (prefab_splash);
		go_splash.transform.position = pos;
		go_splash.transform.rotation = Quaternion.Euler (0, 0, Vector2.SignedAngle (Vector2.right, relative_velocity));

		Spash splash = go_splash.GetComponentInChildren<Spash> ();
		splash.GetComponent<SpriteRenderer> ().color = color;
		splashes.Add (splash);

		if (bls != null && bls.type != TypeBlockSplashed.STATIC) {
			go_splash.transform.SetParent (bls.transform);
		}

		if (sg) {
			SplashGenerator generator = Instantiate (prefab_splash_generator);
			generator.transform.position = pos;
			generator.SetColor (color);
		}
	}

	public List<Spash> GetSplashes(){
		return splashes;
	}
}
