/*
 * Holds one BaseState, calling its Initial when it is set and its Run on each UpdateState.
 */
using UnityEngine;

public class CreateStateMachine
{
	BaseState CurrentState;
	
	public void SetCurrenState(BaseState state)
	{
		CurrentState = state;
		
		CurrentState.Initial();
	}
	
	public void UpdateState()
	{
		if(CurrentState != null)
			CurrentState.Run();
	}
}
