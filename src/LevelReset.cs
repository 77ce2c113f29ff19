/*
 * When this UI element is clicked, reloads the first currently loaded scene by its path.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{

	// Update is called once per frame
	void Update () {
		
	}

    public void OnPointerClick(PointerEventData data)
    {

        SceneManager.LoadScene(SceneManager.GetSceneAt(0).path);
    }
}
