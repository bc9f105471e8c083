using UnityEngine;

/// <summary>
/// Planet placement state: a press starts a drag, the Planet object follows the pointer, and
/// release keeps it only on a free spot.
/// </summary>
public class CreatePlanet : MonoBehaviour, BaseState
{
    public GameObject planet;
    public GameObject Planet;
	
	public bool readyCreate;
	public bool canCreate;

    // BaseState Interface
    public void Initial()
    {
        if(planet == null)
        {
            // Loads the "planet" resource only when the inspector left the field empty.
            planet = Resources.Load("planet") as GameObject;
        }        
		
		readyCreate = true;		
    }

    public void Run()
    {			
		// Create Planet
		if(Input.GetMouseButtonDown(0))	
		{			
			// Only the first press after Initial starts a drag; later presses just keep
			// readyCreate false, so one Initial allows one placement.
			if(readyCreate)
			{
				// positioning
				Vector3 worldMousePos = Input.mousePosition;				
				worldMousePos.z = -Camera.main.transform.position.z; 		
				worldMousePos = Camera.main.ScreenToWorldPoint(worldMousePos);
				worldMousePos.z = 0.0f; 									
				
				Planet = Instantiate(planet, worldMousePos, Quaternion.identity) as GameObject;
				canCreate = true;
				readyCreate = false;			
			}
			else
			{
				readyCreate = false;
			}
		}
		
		if(canCreate)
		{
			// positioning
			Vector3 worldMousePos = Input.mousePosition;				
			worldMousePos.z = -Camera.main.transform.position.z; 		
			worldMousePos = Camera.main.ScreenToWorldPoint(worldMousePos);
			worldMousePos.z = 0.0f; 									
			
			// Planet is the copy of the planet prefab made when the drag started.
			Planet.transform.position = worldMousePos;
		
			// Create the planet
			if(Input.GetMouseButtonUp(0))
			{
				// If the target location had objects that won't be create
				int count = GameState.GetGameObjList.Count;
				// Dropping onto any other placed object or enemy destroys the dragged planet instead of
				// placing it; PlanetAI.Start has put the dragged planet itself in the list.
				for(int i=0; i<count; i++)
				{
					Vector2 targetPos;
					targetPos.x = GameState.GetGameObjList[i].transform.position.x;
					targetPos.y = GameState.GetGameObjList[i].transform.position.y;
					if(GameState.GetGameObjList[i] != Planet && Planet.collider2D.OverlapPoint(targetPos))
					{
						canCreate = false;					
						GameState.GetGameObjList.Remove(Planet);
						Destroy(Planet);					
						return;
					}
				}
				
				count = GameState.GetEnemyObjList.Count;
				for(int j=0; j<count; j++)
				{
					Vector2 targetPos;
					targetPos.x = GameState.GetEnemyObjList[j].transform.position.x;
					targetPos.y = GameState.GetEnemyObjList[j].transform.position.y;
					if(Planet.collider2D.OverlapPoint(targetPos))
					{
						canCreate = false;
						GameState.GetGameObjList.Remove(Planet);
						Destroy(Planet);
						return;
					}
				}

                // Keep the object: PlanetAI.Start has already added it to the objGameList
				canCreate = false;
			}
		}
    }

    public void Exit()
    {

    }
}
