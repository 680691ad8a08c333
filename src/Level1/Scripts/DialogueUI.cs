using UnityEngine;
using TMPro;

public class DialogueUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in the inspector through SerializeField while staying private.
    /// </summary>
    [SerializeField] TMP_Text textlabel;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
