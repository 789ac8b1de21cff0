using System;
using UnityEngine;

[Serializable]
// attaching this custom class to Types allows us to show notes in the Unity inspector
public class WelleNexNotes : MonoBehaviour 
{
	public virtual void Main() {}
}
