/*
 * Counts collected orbs for an on-screen "collected/total" label and can restore the level. Start
 * takes the total from the Orb-tagged objects and records their positions and those of
 * resetObjects. Update derives the collected count from how many orbs remain. ResetOrbs uses the
 * recorded positions to respawn the orbs and move the objects back.
 */
using UnityEngine;
using UnityEngine.UI;

public class ContadorOrbs : MonoBehaviour
{
    private Text InfoOrbs;
    public int TotalOrbs;
    public int OrbsAtivos;
    public GameObject Orb;
    public Vector2[] PosOrbs;
    public GameObject[] resetObjects;
    public Vector2[] resetPosObjects;

    // Inicializacao do TEXT de infomações sobre orbs na tela, e a quantidade total de orbs na cena.
    void Start()
    {
        // Uses the first object tagged InfoOrbs, which must hold a Text.
        GameObject InfoOrbsOBJ = GameObject.FindGameObjectsWithTag("InfoOrbs")[0];
        InfoOrbs = InfoOrbsOBJ.GetComponent<Text>();
        TotalOrbs = GameObject.FindGameObjectsWithTag("Orb").Length;
        InfoOrbs.text = "0/" + TotalOrbs.ToString();

        GameObject[] Orbs = GameObject.FindGameObjectsWithTag("Orb");
        PosOrbs = new Vector2[Orbs.Length];
        
        for (int i = 0; i < Orbs.Length; i++)
        {            
            PosOrbs[i] = new Vector2(Orbs[i].transform.position.x,Orbs[i].transform.position.y);
        }

        resetPosObjects = new Vector2[resetObjects.Length];

        for (int i = 0; i < resetObjects.Length; i++)
        {
            resetPosObjects[i] = new Vector2(resetObjects[i].transform.position.x, resetObjects[i].transform.position.y);
        }


    }


    void Update()
    {
        // Collected is the total minus the remaining orbs. With 5 in total and 3 left the label
        // shows "2/5" in red; once all 5 are collected it turns black.
        OrbsAtivos = (TotalOrbs - (GameObject.FindGameObjectsWithTag("Orb").Length));
        InfoOrbs.text = OrbsAtivos.ToString() + "/" + TotalOrbs.ToString();

        if (OrbsAtivos < TotalOrbs)
        {
            InfoOrbs.color = Color.red;
        }

        if (OrbsAtivos == TotalOrbs)
        {
            InfoOrbs.color = Color.black;
        }

    }

    public void ResetOrbs()
    {
        GameObject[] LstOrbs = GameObject.FindGameObjectsWithTag("Orb");

        for (int i = 0; i < LstOrbs.Length; i++)
        {
            Destroy(LstOrbs[i]);
        }

        foreach(Vector2 PosicaoOrb in PosOrbs)
        {
            // Respawns an orb from the Orb prefab at each recorded spot; converting to Vector3
            // sets z to 0.
            Instantiate(Orb, PosicaoOrb, Quaternion.identity);
        }


        for (int i = 0; i < resetObjects.Length;i++)
        {       
            // Relies on resetPosObjects keeping the same order as resetObjects; z becomes 0 here
            // as well.
            resetObjects[i].transform.position = resetPosObjects[i];
        }


    }
}
