/*
 * Switches this object's sprites between two images according to how many orbs the ContadorOrbs on
 * the main camera reports as collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControleFinish : MonoBehaviour {


    public Sprite SprtVD;
    public Sprite SprtVM;
    public int IDFase;
    public int ProximaFase;
    GameObject CameraCena;
    ContadorOrbs InfOrbs;

    
    public int TresEstrelas = 3;
    public int DuasEstrelas = 2;
    public int UmaEstrela = 1;
 

    // Use this for initialization
    void Start () {

        // Uses the first object tagged MainCamera, which must carry a ContadorOrbs for Update to
        // work.
        CameraCena = GameObject.FindGameObjectsWithTag("MainCamera")[0];
        SpriteRenderer[] Achar = this.GetComponents<SpriteRenderer>();

        foreach (SpriteRenderer Mudar in Achar) {
            Mudar.sprite = SprtVM;
        }
        
   }
	
	// Update is called once per frame
	void Update () {

        InfOrbs = CameraCena.GetComponent<ContadorOrbs>();
        int OrbAtivo = InfOrbs.OrbsAtivos;

        // With the default UmaEstrela of 1, SprtVD shows once any orb is collected, and SprtVM
        // shows otherwise.
        if(OrbAtivo >= UmaEstrela) {
            SpriteRenderer[] Achar = this.GetComponents<SpriteRenderer>();
            foreach (SpriteRenderer Mudar in Achar)
            {
                Mudar.sprite = SprtVD;
            }


        } else {
            SpriteRenderer[] Achar = this.GetComponents<SpriteRenderer>();
            foreach (SpriteRenderer Mudar in Achar)
            {
                Mudar.sprite = SprtVM;
            }

        }

    }


    public void ResetFinish() {
        // Only logs; it changes no sprite or field.
        Debug.Log("Finish Reseted");
    }



}
