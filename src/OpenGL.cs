/*
 * Unity component exposing a Material field; Unity calls OnPostRender after a camera on this
 * object renders.
 */
using UnityEngine;

public class OpenGL : MonoBehaviour {
	public Material mat;
	
	void OnPostRender(){
	}
}
