/*
 * When the assigned Player enters this trigger, it is parented to this object and the scene at
 * build index 2 loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Finish : MonoBehaviour
{
    public GameObject Player;

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject == Player)
        {
            Player.transform.parent = transform;
            SceneManager.LoadScene(2);
        }
    }
}
