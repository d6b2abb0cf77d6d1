using UnityEngine;

/// <summary>
/// Holds portal data only; Start and Update do nothing.
/// </summary>
public class PortalController : MonoBehaviour {

	public GameObject Destino;
	public bool Dark;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
