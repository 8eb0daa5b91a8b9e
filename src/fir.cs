using UnityEngine;

/// <summary>
/// Sets this object's AudioSource volume every frame from the GMenu Sound value.
/// </summary>
public class fir : MonoBehaviour 
{
    void Update()
    {
        GetComponent<AudioSource>().volume = FindObjectOfType<GMenu>().Sound;
    }


}
