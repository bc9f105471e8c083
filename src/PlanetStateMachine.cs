/*
 * Drives every planet object each time UpdateFortAI is called: for each entry in
 * GameState.GetGameObjList it reads the PlanetAI component's state and calls the matching
 * behaviour, and in the attack state dispatches again on the attack colour. The class keeps
 * nothing between calls; its fields are scratch values overwritten for each object.
 */
using UnityEngine;

public class PlanetStateMachine
{
	/// <summary>
	/// Values start at 1 and are compared with PlanetAI.state as ints, so a state of 0 or above 3
	/// runs nothing.
	/// </summary>
	public enum ObjectStateEnum : byte
	{
		Idle = 1,		
		Move = 2,
		Attack = 3,
	}
	
    /// <summary>
    /// Members number from 0 in order (White 0, Red 1, Red2 2, Red3 3, Blue 4, up to Black 19), and
    /// planetAttackState is matched against these numbers, so inserting or reordering members
    /// changes which attack a stored value selects.
    /// </summary>
    public enum PlanetAttackEnum : byte
	{
        White,
		Red, Red2, Red3,
		Blue, Blue2, Blue3,
		Yellow, Yellow2, Yellow3,
		YellowOrange, Orange, RedOrange, RedPurple, Purple, BluePurple,
        BlueGreen, Green, YellowGreen, Black,
	}	
	//========================================변수===================================
	private int state;
	private int planetAttaclState;
	
	private PlanetAI objAI;
	//===================스테이트 머신=========================
		
	public PlanetStateMachine ()
	{
	}
	
	public void UpdateFortAI()
	{
		// The list count is read once, before the loop starts.
		for(int i = 0, j = GameState.GetGameObjList.Count; i < j; i++)
		{
			// Each listed object must carry a PlanetAI component for the reads below.
			objAI = GameState.GetGameObjList[i].GetComponent<PlanetAI>();
			
			state = objAI.state;
			
			switch(state)
			{
				case (int)ObjectStateEnum.Idle:
	                objAI.Idle();
					break;
				case (int)ObjectStateEnum.Move:
	                objAI.Move();
					break;
				case (int)ObjectStateEnum.Attack:
	                planetAttaclState = objAI.planetAttackState;
	                switch(planetAttaclState)
	                {
	                    case (int)PlanetAttackEnum.White:
	                        objAI.White_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Red:
	                        objAI.Red_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Blue:
	                        objAI.Blue_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Yellow:
	                        objAI.Yellow_Attack();
	                        break;                    
	
	                    // The 2 and 3 variants of red, blue and yellow call the same method as the
	                    // base colour; for example, Red2 (2) runs Red_Attack.
	                    case (int)PlanetAttackEnum.Red2:
	                        objAI.Red_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Blue2:
	                        objAI.Blue_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Yellow2:
	                        objAI.Yellow_Attack();
	                        break;
	
	
	                    case (int)PlanetAttackEnum.Red3:
	                        objAI.Red_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Blue3:
	                        objAI.Blue_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Yellow3:
	                        objAI.Yellow_Attack();
	                        break;
	                         
	                    // Black (19) has no case, so an attacking Black planet does nothing here.
	                    case (int)PlanetAttackEnum.Green:
	                        objAI.Green_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Purple:
	                        objAI.Purple_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.Orange:
	                        objAI.Orange_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.RedOrange:
	                        objAI.RedOrange_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.RedPurple:
	                        objAI.RedPurple_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.BlueGreen:
	                        objAI.BlueGreen_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.BluePurple:
	                        objAI.BluePurple_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.YellowGreen:
	                        objAI.YellowGreen_Attack();
	                        break;
	                    case (int)PlanetAttackEnum.YellowOrange:
	                        objAI.YellowOrange_Attack();
	                        break;
	                }
					break;
			}
		}		
	}
	
}
