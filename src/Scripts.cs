/*
 * Moves enemies and scenery each frame. MovCircular orbits its object around a pivot placed at an
 * offset from its starting point. MovLinear loops the object through a list of offset waypoints,
 * and Spin rotates the object in place. All three scale their step by Time.deltaTime, so a time
 * scale of 0 stops them, and halve it when "NoobMode" is 1.
 */
using UnityEngine;

public class MovCircular : MonoBehaviour {
	
	public bool Inverter;
	public Vector2 Posicao;
	public float Velocidade = 0.1f;

	private float DistIni;
	private GameObject Pivo;

	// Use this for initialization
	void Start () {
		// Posicao is entered as an offset from the start position and becomes the pivot's world
		// position here.
		Posicao = new Vector2 (transform.position.x + Posicao.x, transform.position.y +  Posicao.y);
		Pivo = new GameObject ();
		Pivo.transform.position = Posicao;
		// With the object parented to the pivot, rotating the pivot carries the object around it
		// in a circle.
		transform.parent = Pivo.transform;
		// The inspector value is scaled here. For example, 0.1 becomes 10 degrees per second.
		Velocidade = Velocidade * 100;
	}
	
	// Update is called once per frame
	void Update () {
		Pivo.transform.Rotate (0f, 0f, Velocidade * Time.deltaTime * (Inverter ? -1 : 1) * (PlayerPrefs.GetInt("NoobMode") == 1 ? 0.5f : 1f));
	}
}

//--------------------------------------------------------------------------------------
public class MovLinear : MonoBehaviour {
	
	public Vector2[] Posicoes;
	public int PosInicial;
	public float Velocidade = 0.1f;

	private GameObject[] P;
	private int PosAT;
	private float Distancia;

	// Use this for initialization
	void Start () {
		// For example, 0.1 becomes 1 unit per second.
		Velocidade = Velocidade * 10;
		if (Posicoes.Length > 0) {
			for( int i = 0; i < Posicoes.Length; i++) {
				// Offsets are turned into world positions once. After this the waypoints stay
				// fixed even though the object moves.
				Posicoes[i] = new Vector2 (transform.position.x + Posicoes[i].x, transform.position.y +  Posicoes[i].y);
			}
		}
		PosAT = PosInicial;
		// PosInicial must be a valid index into Posicoes.
		transform.position = new Vector2 (Posicoes [PosAT].x, Posicoes [PosAT].y);
	}
	
	// Update is called once per frame
	void Update () {
		if (Posicoes.Length > 0) {
			Distancia = Vector2.Distance (new Vector2 (transform.position.x, transform.position.y), Posicoes [PosAT]);
			
			// Within 0.01 units the object counts as having arrived and moves on to the next
			// waypoint.
			if (Distancia < 0.01f) {
				NextPos ();
			}
			transform.position = Vector3.MoveTowards (new Vector2 (transform.position.x, transform.position.y), Posicoes [PosAT], Velocidade * Time.deltaTime * (PlayerPrefs.GetInt("NoobMode") == 1 ? 0.5f : 1f));
		}
	}
	
	void NextPos() {
		// After the last waypoint it goes back to index 0, so the path loops.
		if (PosAT == Posicoes.Length - 1) {
			PosAT = 0;
		} else {
			PosAT++;
		}
	}
}

//--------------------------------------------------------------------------------------
public class Spin : MonoBehaviour {
	public float speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in degrees per second around z.
		transform.Rotate (0f, 0f, Time.deltaTime * speed * (PlayerPrefs.GetInt("NoobMode") == 1 ? 0.5f : 1f));
	}
}
