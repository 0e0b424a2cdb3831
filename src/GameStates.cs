/*
 * Maps each GAME_STATE to a GameManager method and, on a state change, points GameManager's
 * current state at that method, which GUIManager then runs in OnGUI.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GameStates
{
	public static GAME_STATE currentState;
	public static GAME_STATE previousState;
	static Dictionary<GAME_STATE, GameManager.CurrentState> states = new Dictionary<GAME_STATE, GameManager.CurrentState> ();

	public static void RegisterStates (GAME_STATE state, GameManager.CurrentState method)
	{
		states [state] = method;
	}

	public static void SetCurrent_State_TO (GAME_STATE state)
	{
		// leaving the pause keeps the state the pause came from
		if (currentState != GAME_STATE.PAUSEMENU) {
			previousState = currentState;
		}
		currentState = state;
		// A state never registered throws here, as the dictionary indexer finds no key.
		GameManager.SharedInstance._currentState = states [state];
	}
}
