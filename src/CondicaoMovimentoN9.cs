/*
 * Holds the enemies listed in Enemy still while any object tagged "Orb" remains, then sets them
 * moving once none are left. Start saves each enemy's MovLinear or MovCircular Velocidade into
 * Velocidades and sets it to zero. Each frame Update counts the orbs again, and either writes a
 * scaled copy of the saved speed back or keeps the speed at zero.
 */
using UnityEngine;

public class CondicaoMovimentoN9 : MonoBehaviour {
	
	private int TotalOrbs;
	/// <summary>
	/// Indexed in step with Enemy. An enemy with both movers keeps the MovCircular value, because
	/// that check runs second.
	/// </summary>
	private float[] Velocidades;
	public GameObject[] Enemy;
	private int TotalEnemy;

	// Use this for initialization
	void Start () {
		TotalOrbs = GameObject.FindGameObjectsWithTag ("Orb").Length;
		TotalEnemy = Enemy.Length;
		Velocidades = new float[TotalEnemy];
		for( int i = 0; i < TotalEnemy; i++) {
			if (Enemy [i].GetComponent<MovLinear>() != null) {
				Debug.Log("Possui movimento Linear");
				MovLinear mover = Enemy [i].GetComponent<MovLinear> ();
				Velocidades[i] = mover.Velocidade;
				mover.Velocidade = 0f;
			}
			if (Enemy [i].GetComponent<MovCircular>() != null) {
				Debug.Log("Possui movimento Circular");
				MovCircular mover = Enemy [i].GetComponent<MovCircular> ();
				Velocidades[i] = mover.Velocidade;
				mover.Velocidade = 0f;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		TotalOrbs = GameObject.FindGameObjectsWithTag ("Orb").Length;
		// While no orbs remain, this runs every frame and writes the speed from the saved value
		// rather than the current one, so it never compounds. For example, a saved linear speed of
		// 0.1 becomes 1 and a saved circular speed of 0.1 becomes 10. These factors match the ×10
		// and ×100 that MovLinear.Start and MovCircular.Start apply.
		if (TotalOrbs == 0) {
			for( int i = 0; i < TotalEnemy; i++) {
				if (Enemy [i].GetComponent<MovLinear>() != null) {
					MovLinear mover = Enemy [i].GetComponent<MovLinear> ();
					mover.Velocidade = Velocidades[i] * 10;
				}
				if (Enemy [i].GetComponent<MovCircular>() != null) {
					Debug.Log("Possui movimento Circular");
					MovCircular mover = Enemy [i].GetComponent<MovCircular> ();
					mover.Velocidade = Velocidades[i] * 100f;
				}
			}
		} else {
			// Speeds are forced back to zero every frame while any orb exists.
			for( int i = 0; i < TotalEnemy; i++) {
				if (Enemy [i].GetComponent<MovLinear>() != null) {
					MovLinear mover = Enemy [i].GetComponent<MovLinear> ();
					mover.Velocidade = 0;
				}
				if (Enemy [i].GetComponent<MovCircular>() != null) {
					Debug.Log("Possui movimento Circular");
					MovCircular mover = Enemy [i].GetComponent<MovCircular> ();
					mover.Velocidade = 0;
				}
			}
		}
	}
}
