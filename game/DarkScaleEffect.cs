/*
 * A Unity component with no startup or per-frame logic of its own.
 */
using UnityEngine;

public class DarkScaleEffect : MonoBehaviour 
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}
