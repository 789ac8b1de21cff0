/*
 * Serializable sliding settings: an on/off flag, slide speed, and sideways and speed control
 * amounts.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterMotorSliding
{
	public bool enabled = true;
	public float slidingSpeed = 15f;
	public float sidewaysControl = 1f;
	public float speedControl = 0.4f;
}
