/*
 * Shows a child of Questions while this object is inside a trigger tagged Light and hides it on
 * exit, freeing the cursor meanwhile. Escape unlocks the cursor; a left click relocks it unless
 * the panel is active.
 */
using UnityEngine;

public class LightTrigger : MonoBehaviour
{
    string questionNo;
    GameObject go;

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Cursor.lockState = CursorLockMode.None;
        }
        if (Input.GetMouseButtonDown(0) && (go == null || !go.activeSelf))
        {
            Cursor.lockState = CursorLockMode.Locked;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Light"))
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            // Substring(7) drops the first seven characters; the rest must match a child's name
            // under Questions.
            questionNo = other.name.Substring(7);
            go = GameObject.Find("Questions");
            go = go.transform.Find(questionNo).gameObject;
            go.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Light"))
        {
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
            go.SetActive(false);
        }
    }
}
