/*
 * Button handler that quits the running application when it is clicked.
 */
using UnityEngine;

[System.Serializable]
public class ExitGame : MonoBehaviour {
	public virtual void OnClick(){
		// 此处退出
		Application.Quit();
	}
}
