/*
 * Cycles a fixed array of objects and shows the current one's name in a UI text. The index starts
 * at zero. After each NextCamera call, only the chosen object is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;
	public Text text;
    int m_CurrentActiveObject;

    void OnEnable()
    {
		text.text = objects[m_CurrentActiveObject].name;

	}
    
    public void NextCamera()
    {
		// Wraps back to zero past the last index. With three objects, index 2 goes to 0.
		int newObjectIndex = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

		for (int j = 0; j < objects.Length; j++)
        {
			if (j == newObjectIndex) {
				objects [j].SetActive (true);
			}else{
				objects [j].SetActive (false);
			}
		}
		m_CurrentActiveObject = newObjectIndex;
		text.text = objects [m_CurrentActiveObject].name;
	}
}
