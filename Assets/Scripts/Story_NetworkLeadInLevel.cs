/*
 * Moves the "Story_NetworkLeadIn" PlayerPrefs value from 0 to 1 when an object tagged "Player"
 * enters this trigger. Story_NetworkLeadIn then acts on it.
 */
using UnityEngine;
using System;

[Serializable]
public class Story_NetworkLeadInLevel : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter(Collider theCollider)
    {
        // The check for 0 keeps later entries from resetting the finished state of 2 back to 1.
        if(theCollider.tag == "Player" && PlayerPrefs.GetInt("Story_NetworkLeadIn") == 0)
        {
            PlayerPrefs.SetInt("Story_NetworkLeadIn", 1);
        }
    }

    public virtual void Main()
    {
    }
}
