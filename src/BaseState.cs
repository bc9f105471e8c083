/*
 * Contract for a state that exposes Initial, Run and Exit methods.
 */
using UnityEngine;

public interface BaseState {
	void Initial ();
	void Run ();
	void Exit ();
}	
