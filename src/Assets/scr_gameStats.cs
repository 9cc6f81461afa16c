/*
 * Holds the shared game state that other scripts reach through the object named
 * obj_gameController: dungeonLevel, numberOfPlayers and playing. It switches between the menu and
 * game views and builds the start of a new level. Update watches playing; when it changes, it
 * shows IM-tagged objects and hides GM-tagged ones for the menu, or the reverse for play, and on
 * return to the menu it destroys objects tagged W, W2 and WD. generateWorld sets playing, sizes a
 * bool grid from the level, passes its bounds to scr_cam, marks a plus-shaped start area, and
 * spawns the start objects and players.
 */
using UnityEngine;
using System;

public class scr_gameStats : MonoBehaviour {
	public float timer;
	[HideInInspector]
	public int currentTimer;
	[HideInInspector]
	public int dungeonLevel;
	[HideInInspector]
	public int numberOfPlayers;
	[HideInInspector]
	public bool playing;
	/// <summary>
	/// lastGameMode is the last playing value whose view was applied, and swapGameMode asks Update
	/// to apply the view once.
	/// </summary>
	private bool lastGameMode;
	private bool swapGameMode;
	
	
	public int firstLvlSize;
	public float aumentoTamañoPorNivel;
	[HideInInspector]
	public int worldSizeQ;
	/// <summary>
	/// Static, so these are shared by every instance; generateWorld overwrites them on each call.
	/// </summary>
	[HideInInspector]
	public static int worldSizeX;
	[HideInInspector]
	public static int worldSizeY;
	/// <summary>
	/// Indexed [x, y] over 0..worldSizeX and 0..worldSizeY inclusive, where true marks a cell that
	/// is already taken.
	/// </summary>
	public bool[,] worldArray;
	//Prefabs
	public GameObject obj_spawn;
	public GameObject obj_floor;
	[HideInInspector]
	public int accessibleWorldSizeX;
	[HideInInspector]
	public int accessibleWorldSizeY;
	
	private GameObject[] imArr; 
	private GameObject[] gmArr;
	public GameObject obj_player1;
	public GameObject obj_player2;
	public GameObject obj_player3;
	public GameObject obj_player4;
	public GameObject obj_player5;
	// Use this for initialization
	void Start () {
		dungeonLevel = 1;
		numberOfPlayers = 1;
		playing = false;
		// Forces the first Update to apply the menu view, because lastGameMode starts false, the
		// same as playing.
		swapGameMode = true;
		// Collected once here, so tagged objects created later are never switched.
		// FindGameObjectsWithTag returns only active objects, so these must be active at start.
		imArr = GameObject.FindGameObjectsWithTag("IM");
		gmArr = GameObject.FindGameObjectsWithTag("GM");
	}
	
	// Update is called once per frame
	void Update () {

		// Escape returns to the menu, and the block below notices the change in this same frame.
		if (Input.GetKeyDown(KeyCode.Escape)){
			playing = false;
		}
		
		timer += Time.deltaTime;	//Cuenta  el tiempo en segundos
		
		
		
		if(playing){
			//Cambiar a modo juego
			if(lastGameMode != true){
				swapGameMode = true;
				lastGameMode = playing;
			}
		}else{
			//cambiar a modo menú
			if(lastGameMode != false){
				swapGameMode = true;
				lastGameMode = playing;
			}
		}
		if(swapGameMode){
			if(playing){
				foreach (GameObject go in imArr){
					go.SetActive(false);
				}
				foreach (GameObject go in gmArr){
					go.SetActive(true);
				}
			}else{
				foreach (GameObject go in imArr){
					go.SetActive(true);
				}
				foreach (GameObject go in gmArr){
					go.SetActive(false);
				}
				
				// Leaving play clears the generated tiles by tag.
				GameObject[] tileGameArr = GameObject.FindGameObjectsWithTag("W");
				foreach (GameObject go in tileGameArr)
					Destroy(go);
				
				GameObject[] tileGameArr2 = GameObject.FindGameObjectsWithTag("W2");
				foreach (GameObject go in tileGameArr2)
					Destroy(go);
				
				GameObject[] tileGameArr3 = GameObject.FindGameObjectsWithTag("WD");
				foreach (GameObject go in tileGameArr3)
					Destroy(go);
				
			}
			swapGameMode = false;
		}
		
	}
	
	
	
	public void generateWorld(){
		playing = true;
		// The tile count grows with the level: for example, firstLvlSize 60 with an increase of 10
		// gives 80 at level 3.
		worldSizeQ = Mathf.RoundToInt(firstLvlSize + ((dungeonLevel-1) * aumentoTamañoPorNivel));
		//Elegimos el tamaño de un rectángulo que contenga esa cantidad de tiles.
		worldSizeX = Mathf.RoundToInt((worldSizeQ/6)*(UnityEngine.Random.Range(20, 40)*0.1f));
		worldSizeY = worldSizeQ - worldSizeX;
		accessibleWorldSizeX = worldSizeX;
		accessibleWorldSizeY = worldSizeY;
		//Creamos el mundo
		worldArray = new bool[worldSizeX+1, worldSizeY+1];
		for (int i=0; i <= worldSizeX; i++){
			
			for(int j=0; j <= worldSizeY; j++){
				worldArray[i,j] = false;
			}
		}
		//Los límites del mundo para la cámara se asignan.
		GameObject cam = GameObject.Find ("obj_mainCam");
		cam.GetComponent<scr_cam>().WorldSizeX = accessibleWorldSizeX;
		cam.GetComponent<scr_cam>().WorldSizeY = accessibleWorldSizeY;
		
		//Creamos el primer pasillo del cual aparecerán los caminos perpendiculares
		int  SideX = UnityEngine.Random.Range(1, worldSizeX);
		int SideY = UnityEngine.Random.Range(1, worldSizeY);
		worldArray[SideX-1,SideY] = true;	worldArray[SideX,SideY] = true;	worldArray[SideX+1,SideY] = true;	
		worldArray[SideX,SideY-1] = true;	worldArray[SideX,SideY] = true;	worldArray[SideX,SideY+1] = true;
		// The spawn object sits at the centre of the cross.
		Instantiate(obj_spawn, new Vector3(SideX, SideY, 0.0f), Quaternion.identity);
		//Creamos caminos en las cuatro direcciones.
		if(SideX+2 <= worldSizeX){
			//Floor RIGHT
			GameObject obj_next = (GameObject)Instantiate(obj_floor, new Vector3(SideX+2, SideY, 0.0f), Quaternion.identity);
			// Each arm piece goes two cells out, just past the cross, and only if it is inside the
			// grid. fatherDirection records the side: 1 right, 3 left, 0 up, 2 down.
			obj_next.name = "obj_floor";
			obj_next.GetComponent<scr_floor>().fatherDirection = 1;
			obj_next.GetComponent<scr_floor>().numberFloor = 1;
			worldArray[SideX + 2, SideY] = true;
		}
		
		// SideX-2 is -1 when SideX is 1, so the left arm is skipped in that case; the down arm
		// works the same way.
		if(SideX-2 >= 0){
			//Floor LEFT
			GameObject obj_floor_instance = (GameObject)Instantiate(obj_floor, new Vector3(SideX-2, SideY, 0.0f), Quaternion.identity);
			obj_floor_instance.name = "obj_floor";
			obj_floor_instance.GetComponent<scr_floor>().fatherDirection = 3;
			obj_floor_instance.GetComponent<scr_floor>().numberFloor = 1;
			worldArray[SideX-2, SideY]=true;
		}
		
		if(SideY+2 <= worldSizeY){
			//Floor UP
			GameObject obj_floor_instance = (GameObject)Instantiate(obj_floor, new Vector3(SideX, SideY+2, 0.0f), Quaternion.identity);
			obj_floor_instance.name = "obj_floor";
			obj_floor_instance.GetComponent<scr_floor>().fatherDirection = 0;
			obj_floor_instance.GetComponent<scr_floor>().numberFloor = 1;
			worldArray[SideX, SideY+2] =true;
		}
		
		if(SideY-2 >= 0){
			//Floor DOWN
			GameObject obj_floor_instance = (GameObject)Instantiate(obj_floor, new Vector3(SideX, SideY-2, 0.0f), Quaternion.identity);
			obj_floor_instance.name = "obj_floor";
			obj_floor_instance.GetComponent<scr_floor>().fatherDirection = 2;
			obj_floor_instance.GetComponent<scr_floor>().numberFloor = 1;
			worldArray[SideX,SideY-2]=true;
		}
		
		// Players fill the cells around the centre in this order: up, down, right, left, then the
		// centre itself. numberOfPlayers is kept between 1 and 5 by the up and down player
		// scripts.
		if(numberOfPlayers >= 1){
			Instantiate(obj_player1, new Vector3(SideX, SideY + 1, 0.0f), Quaternion.Euler(90f, 0f, 0f));
		}
		if(numberOfPlayers >= 2){
			Instantiate(obj_player2, new Vector3(SideX, SideY - 1, 0.0f), Quaternion.Euler(90f, 0f, 0f));
		}
		if(numberOfPlayers >= 3){
			Instantiate(obj_player3, new Vector3(SideX + 1, SideY, 0.0f), Quaternion.Euler(90f, 0f, 0f));
		}
		if(numberOfPlayers >= 4){
			Instantiate(obj_player4, new Vector3(SideX - 1, SideY, 0.0f), Quaternion.Euler(90f, 0f, 0f));
		}
		if(numberOfPlayers >= 5){
			Instantiate(obj_player5, new Vector3(SideX, SideY, 0.0f), Quaternion.Euler(90f, 0f, 0f));
		}
		// Restarts the elapsed-time counter for the new level.
		timer = 0;
	}
}
