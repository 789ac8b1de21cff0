using System;
using UnityEngine;

[Serializable]
public class BuildSettings
{
	public ENGINEBUILD simulator;
    public EngineOptions options;
	
    public BuildSettings()
    {
        simulator = ENGINEBUILD.AUTODETECT;
    }
}

[Serializable]
public class EngineOptions
{
    public bool useGore;       // set to false to remove gore
    public ENGINELEVEL actorLOD; // actor visuals level
    public ENGINELEVEL shaders;  // shader level
    public ENGINELEVEL particles; // particle level
    public bool livePortrait; // disable to not generate a dynamic level portrait
    public bool fog;          // disable/enable global fog effects
    public bool rigidbodyCorpses;   // make dead bad guys ragdoll out instead of just fly
    public float limbDuration;    // how many seconds a cut off limb lasts
	
    public EngineOptions()
    {
        // default prefereces
        useGore = true;
        actorLOD = ENGINELEVEL.STANDARD;
        shaders = ENGINELEVEL.STANDARD;
        particles = ENGINELEVEL.STANDARD;
        limbDuration = 60f;
    }
}

[Serializable]
public class LevelSettings
{
    public bool optimizeGraphics;
    public bool changeQualitySettings;
}

[Serializable]
public class DebugOptions
{
    public MOBILEDEVICE simulateMobile;     // pretend mobile device
    public bool usingIpad;                  // pretend you have an iPad
    public bool vertexEditorCamera;
    public bool builds;
    public bool fileIO;                     // debug file i/o actions
    public bool joysticks;                  // debug joystick button numbers
    public string saveSlot;             

    public DebugOptions()
    {
        simulateMobile = MOBILEDEVICE.NONE;
    }
}

public enum ENGINEBUILD
{
	AUTODETECT,
	DESKTOP,
	MOBILE
}

public enum ENGINELEVEL
{
	LOW,
	STANDARD,
	HIGH
}

public enum MOBILEDEVICE
{
	NONE,
	IPOD4,
	IPHONE4S,
	IPAD3,
	IPADAIR,
	IPADAIR2
}
