using UnityEngine;

public class EnemyController : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Animator _animator = gameObject.GetComponent<Animator>();
        // Read once at start; only a stored 1 enables noobMode.
        _animator.SetBool ("noobMode", PlayerPrefs.GetInt ("NoobMode") == 1 ? true : false);
        
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
