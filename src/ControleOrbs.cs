using UnityEngine;

public class ControleOrbs : MonoBehaviour {

    public Sprite normalOrb;
    public Sprite noobOrb;

	// Use this for initialization
	void Start () {
    }
	
	// Update is called once per frame
	void Update () {
    }

    void OnCollisionEnter2D (Collision2D coll) {
        
        if (coll.gameObject.tag == "Player")
        {
            // Running total; a missing key starts at 0.
            PlayerPrefs.SetInt ("Orbs", PlayerPrefs.GetInt("Orbs") + 1);
            // Removing the orb is what ContadorOrbs counts as collected.
            Destroy (this.gameObject);
        }
	}

    
}
