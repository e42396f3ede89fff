/*
 * Component whose public methods pass task completion, losing, timer pause and resume, and player
 * switching straight on to the GameManager singleton.
 */
using UnityEngine;

public class GSFDemo : MonoBehaviour
{
	public void TaskComplete()
	{
		GameManager.Instance.TaskComplete ();
	}	
	public void GameLoose(int index =0)
	{
		GameManager.Instance.GameLoose (index);
	}
	public void PauseTimer()
	{
		GameManager.Instance.PauseTimer ();
	}
	public void ResumeTimer()
	{
		GameManager.Instance.ResumeTimer ();
	}
	public void SwitchPlayer(int index)
	{
		// Always passes true as the second argument, so callers choose only the index.
		GameManager.Instance.SwitchPlayer (index,true);
	}
}
