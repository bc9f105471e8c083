using UnityEngine;

public class EnemyStateMachine
{
	public enum ObjectStateEnum : byte {
		Idle	=	1,
		Move	=	2,
		Attack	=	3,
		Die = 4
	}
	int state;
	private EnemyAI objAI;

	public EnemyStateMachine()
	{
	}

/// <summary>
/// Updates all the enemies in the game state
/// </summary>
    public void UpdateEnemyAI()
    {
		int count = GameState.GetEnemyObjList.Count;
		for (int i = 0; i < count; i++)
		{
			try
			{
				objAI = GameState.GetEnemyObjList[i].GetComponent<EnemyAI>(); //get EnemyAI component
			}
			catch
			{
				// The count is read once, so if the list shrinks mid-loop the index throws and the
				// loop stops, leaving later enemies unupdated.
				break;
			}
			// A state outside 1 to 4, including 0, matches no case, and that enemy does nothing
			// this update.
			state = objAI.state;
			//update the current enemy's state in the StateMachine
			switch (state)
			{
				case (int)ObjectStateEnum.Idle: 
					objAI.Idle();
					break;
				case (int)ObjectStateEnum.Move:
					objAI.Move();
					break;
				case (int)ObjectStateEnum.Attack:
					objAI.Attack();
					break;
				case (int)ObjectStateEnum.Die:
					objAI.Die();
					break;
			}
		}
    }
}
