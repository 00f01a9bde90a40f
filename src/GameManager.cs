using UnityEngine;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// GameUI.Update turns Mode 1 into the dead panel.
	/// </summary>
	public void GameOver () {
		GameUI gameui = (GameUI)FindObjectOfType(typeof(GameUI));
		gameui.Mode = 1;
	}
}
