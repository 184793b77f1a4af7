using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode()]
public class MiniMapOffset : MonoBehaviour
{
 
	public Transform player;
	private  GameObject[] compGos;
	public List<Transform> comp;
	public Transform finish;

//size of mini map object
	public int mapOffSetX = 135;
	public int mapOffSetY = 5;
	public int mapWidth = 120;
	public int mapHeight = 120;
	
//placement of blips on map relative to dimensions used for the scene (start point of the mini map as 0,0 on makeshift coords grid)
	public int sceneWidth = 1200; 
	public int sceneHeight = 1200;
	
	
//mini map texture
	public GUIStyle miniMap;
	
//all icon sizes and positions
	public int blipsOffsetX = 500;
	public int blipsOffsetZ = 500;

    public int iconSizePlayer = 8;
	public GUIStyle playerIcon;
	
	public int iconSizeEnemy = 4;
	public GUIStyle compIcon;
	
	public int iconSizeFinishW = 4;
	public int iconSizeFinishH = 8;
	public GUIStyle finishIcon;
	public int finishIconOffsetX=0;
	public int finishIconOffsetZ=0;
	
	//for half offset
	private int iconHalfSizePlayer = 4;
	private int iconHalfSizeEnemy = 2;
	
	
	[HideInInspector]
	public bool GUIStuff = false;
	
	
	
	//*****************************
	// ENABLE/DISABLE
	//****************************
	void OnEnable(){
	}
	
	/// <summary>
	/// Clears every cached reference, so the map stays hidden until GUIStuff is set true again.
	/// </summary>
	void OnDisable(){
		player = null;
		compGos = null;
		comp = null;
		GUIStuff = false;
	}


	void Start()
	{
		// The map is hidden until RaceHasStarted sees GameManager.raceStarted.
		GUIStuff = false;
		InvokeRepeating("RaceHasStarted", 0.1f, 0.1f);
		
		// Keeps an inspector-assigned player and only searches when none is set and a
		// Player-tagged object exists.
		if(player == null && GameObject.FindWithTag("Player")){ //Race Start does not have player tag for Player
		    player = GameObject.FindWithTag("Player").transform;
		}
		 //reference to player car	
		if (!finish){ //was causing error in console when use pickup using this script
     	    // Throws if no object named Finish is active in the scene.
     	    finish = GameObject.Find("Finish").transform;
		}
		
		// Half sizes centre the icons; integer division, so a size of 5 gives 2.
		iconHalfSizePlayer = iconSizePlayer/2;
		iconHalfSizeEnemy = iconSizeEnemy/2;
		
		// The list is filled once; only active CompCar objects are found, so cars tagged or
		// activated later never appear.
		compGos = GameObject.FindGameObjectsWithTag("CompCar");
		comp = new List<Transform>();
		foreach(GameObject go in compGos)
		comp.Add(go.transform);
		
	}

	
	void RaceHasStarted () {
		if (GameManager.raceStarted){
			GUIStuff = true;
			CancelInvoke("RaceHasStarted");
		}
	}

    /// <summary>
    /// Scales a scene coordinate to map pixels, e.g. x 100 + offset 500 = 600, 600 * 120 / 1200 =
    /// 60.
    /// </summary>
    float GetMapPos(float pos, float mapSize, float sceneSize)
    {		
        return (pos * mapSize) / (sceneSize);
    }
	
	void DrawCompBlips () {
		foreach (Transform go in comp){
			if (go.gameObject.activeInHierarchy) {
			drawBlip (go, compIcon);
			}
		}
	}
	
	
	//**************************************
	// DRAW BLIPS ON MAP
	//*************************************
	void drawBlip (Transform go, GUIStyle	 icon){ //go is passed in as one of the transforms in List comp, as in foreach(go in comp)
			

               float posx = GetMapPos(go.transform.position.x + blipsOffsetX, mapWidth, sceneWidth);
               float posy = GetMapPos(go.transform.position.z + blipsOffsetZ, mapHeight, sceneHeight);	//passes x, y values to blipsPosition on GUI mini map
			
			
                float iPosX = posx - iconHalfSizeEnemy;
                // GUI y grows downward while scene z grows up the map, so the value is flipped: 60
                // becomes 120 - 60 - 2 = 58.
                float iPosY = posy * -1 - iconHalfSizeEnemy + mapHeight;			//draws actual icon ontop of blip - it should be transparent so the blip shows through
               GUI.Box(new Rect(iPosX,iPosY,iconSizeEnemy,iconSizeEnemy), string.Empty, compIcon);
		
           
			
        }

	
	
	//****************************
	// ON	GUI
	//*****************************	


	void OnGUI()
	{	
		// Also runs in edit mode; while GUIStuff is false, player and finish are never touched.
		if (GUIStuff)
			{
				//*****************************
                //* MIMMAP 	+		PLAYER *
				//*****************************
                GUI.BeginGroup(new Rect(Screen.width-mapOffSetX, mapOffSetY, mapWidth, mapHeight), miniMap);				
				
                float posx = GetMapPos(player.transform.position.x + blipsOffsetX, mapWidth, sceneWidth);
                float posy = GetMapPos(player.transform.position.z + blipsOffsetZ, mapHeight, sceneHeight);	//passes x, y values to blipsPosition on GUI mini map


                float iPosX = posx - iconHalfSizePlayer;
                float iPosY = posy * -1 - iconHalfSizePlayer + mapHeight;
				
				
                //player icon placement using map positions
               
                GUI.Box(new Rect(iPosX,iPosY,iconSizePlayer,iconSizePlayer), string.Empty, playerIcon);

				 //***************************
                //*   COMP                  *
                //***************************

			//**************************************
			// DRAWS BLIP FOR EACH COMPCAR
			//*************************************

			DrawCompBlips();
			
			//*********
			//* FINISH *
			//**************
			float fposx = GetMapPos(finish.transform.position.x + blipsOffsetX, mapWidth, sceneWidth);
			float fposy = GetMapPos(finish.transform.position.z + blipsOffsetZ, mapHeight, sceneHeight);
			
				// The finish icon is not centred: its top-left is at the mapped point, moved by
				// the finish offsets.
				float fiPosX = fposx;
                float fiPosY = (fposy * -1) + mapHeight;
			
			GUI.Box(new Rect(fiPosX - finishIconOffsetX,fiPosY - finishIconOffsetZ,iconSizeFinishW,iconSizeFinishH), string.Empty, finishIcon);
				//***************************
                //*   END COMP                  *
                //***************************

				GUI.EndGroup();
				
				//***************************
                //*    MINI MAP   + PLAYER     *
                //***************************
		}
}
}
