/*
 * Gives an enemy random stats when it starts and writes them into the scene's named UI Text
 * objects when it is left-clicked. Every frame it tints itself SelectedEnemy while those texts
 * show exactly its own values, and normalEnemy otherwise. The stats split maxStatsSumIni between
 * an offensive share (AP, AD, Ag) and a defensive share (RP, RD, HP), while Vel grows with the
 * dungeonLevel read from scr_gameStats. Selection is never stored; it is worked out from the text
 * contents, so any enemy whose numbers match the texts is highlighted.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_enemy : MonoBehaviour {
	private GameObject objGameController;
	private int lvl;
	/// <summary>
	/// Total points split among AP, AD, Ag, RP, RD and HP.
	/// </summary>
	public int maxStatsSumIni;
	public int incrementByLvl;
	[HideInInspector]
	public int AP;
	[HideInInspector]
	public int AD;
	[HideInInspector]
	public int Ag;
	[HideInInspector]
	public int RP;
	[HideInInspector]
	public int RD; 
	[HideInInspector]
	public int HP;
	[HideInInspector]
	public int Vel;
	[HideInInspector]
	public int rng;//rngOrMelee, 1 == ranged
	private int offensive;
	private int deffensive;
	public Color normalEnemy;
	public Color SelectedEnemy;
	// Use this for initialization
	void Start () {
		objGameController = GameObject.Find ("obj_gameController");
		lvl = objGameController.GetComponent<scr_gameStats> ().dungeonLevel;
		
		// Integer Random.Range excludes its max, so offensive runs from 0 to maxStatsSumIni-1 and
		// deffensive is at least 1. Each stat takes a random part of what is left and the last
		// stat takes the rest, so the six always sum to maxStatsSumIni. For example, sum 10 and
		// offensive 6, with AP 2 and AD 3, gives Ag 1 and deffensive 4.
		offensive = Random.Range(0, maxStatsSumIni);
		deffensive = maxStatsSumIni - offensive;
		AP = Random.Range(0, offensive);
		AD = Random.Range(0, offensive-AP);
		Ag = offensive-AP-AD;
		RP = Random.Range(0, deffensive);
		RD = Random.Range(0, deffensive-RP);
		HP = deffensive-RP-RD;
		// lvl / 5 is integer division, so the exclusive upper bound is 3 at levels 1 to 4, giving
		// Vel 1 or 2, and 4 at levels 5 to 9, giving 1 to 3.
		Vel = Random.Range(1, Mathf.RoundToInt(3 + (lvl / 5)));
		// Yields 0 or 1, with 1 meaning ranged.
		rng = Random.Range (0, 2);
	}
	void OnMouseOver () {
		if(Input.GetMouseButtonDown(0))
		{
			GameObject.Find ("txt_ap").GetComponent<Text> ().text = "AP: " + AP.ToString () ;
			GameObject.Find ("txt_ad").GetComponent<Text> ().text = "AD: " + AD.ToString () ;
			GameObject.Find ("txt_ag").GetComponent<Text> ().text = "Ag: " + Ag.ToString () ;
			GameObject.Find ("txt_rp").GetComponent<Text> ().text = "RP: " + RP.ToString () ;
			GameObject.Find ("txt_rd").GetComponent<Text> ().text = "RD: " + RD.ToString () ;
			GameObject.Find ("txt_hp").GetComponent<Text> ().text = "HP: " + HP.ToString () ;
			
			// Update compares the texts against these exact strings, so the formats here and in
			// Update must change together.
			if(rng == 1)
			{
				GameObject.Find ("txt_rng").GetComponent<Text> ().text = "Ranged"  ;
				GameObject.Find ("txt_vel").GetComponent<Text> ().text = "Vel/Rng: " + Vel.ToString () ;
			}
			else
			{
				GameObject.Find ("txt_rng").GetComponent<Text> ().text = "Melee"  ;
				GameObject.Find ("txt_vel").GetComponent<Text> ().text = "Vel: " + Vel.ToString () ;
			}

			

		}
	
	}
	
	// Update is called once per frame
	void Update () {
		// All six stat labels must match this enemy, and the range label must match its velocity
		// label, before the enemy is highlighted.
		if(GameObject.Find ("txt_ap").GetComponent<Text> ().text == "AP: " + AP.ToString () && 
		   GameObject.Find ("txt_ad").GetComponent<Text> ().text == "AD: " + AD.ToString () &&
		   GameObject.Find ("txt_ag").GetComponent<Text> ().text == "Ag: " + Ag.ToString ()&&
		   GameObject.Find ("txt_rp").GetComponent<Text> ().text == "RP: " + RP.ToString ()&&
		   GameObject.Find ("txt_rd").GetComponent<Text> ().text == "RD: " + RD.ToString ()&&
		   GameObject.Find ("txt_hp").GetComponent<Text> ().text == "HP: " + HP.ToString ()
		   ){
			if(GameObject.Find ("txt_rng").GetComponent<Text> ().text == "Ranged" && 
			 GameObject.Find ("txt_vel").GetComponent<Text> ().text == "Vel/Rng: " + Vel.ToString ()
			){
					gameObject.GetComponent<Renderer>().material.color = SelectedEnemy;
			}else if(GameObject.Find ("txt_rng").GetComponent<Text> ().text == "Melee" &&
			         GameObject.Find ("txt_vel").GetComponent<Text> ().text == "Vel: " + Vel.ToString ()){
				gameObject.GetComponent<Renderer>().material.color = SelectedEnemy;
			}else{
				gameObject.GetComponent<Renderer>().material.color = normalEnemy;
			}
		}else{
			gameObject.GetComponent<Renderer>().material.color = normalEnemy;
		}
	}
}
