/*
 * Holds public references to the HP arrow renderers and a selection renderer and transform.
 */
using UnityEngine;

public class HexScript : MonoBehaviour 
{
	public Renderer[] hpArrows;
	public Renderer selectionRenderer;
	public Transform selectionTransform;
	
	public HexScript ()
	{
	}
}
