/*
 * Replaces this object's renderer's main texture with texNew when it starts.
 */
using UnityEngine;

public class ChangeTexture : MonoBehaviour {
 
    public Material matNew;
    public Texture texNew;
	
    void Start ()
    {
         GetComponent<Renderer>().material.mainTexture = texNew;
    }
	 
}
