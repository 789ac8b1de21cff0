using UnityEngine;
using System;

[Serializable]
public class PerObjectShaderSetup : MonoBehaviour
{
	public Shader	lowShader;
	public Shader	standardShader;
	public Shader	highShader;

	//Give the object's renderer the shader set for the current shader quality; a level with no shader set leaves it as it is.
	public void Setup()
	{
		Shader shader = null;
		if (Engine.options.shaders == ENGINELEVEL.LOW)
			{shader = lowShader;}
		else if (Engine.options.shaders == ENGINELEVEL.STANDARD)
			{shader = standardShader;}
		else if (Engine.options.shaders == ENGINELEVEL.HIGH)
			{shader = highShader;}

		if (shader != null)
			{((Renderer)gameObject.GetComponent(typeof(Renderer))).material.shader = shader;}
	}
}
