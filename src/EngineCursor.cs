/*
 * Holds serializable cursor data: textures for the plain and rollover cursors, size and speed
 * settings, and position and rollover state. The constructor sets the defaults.
 */
using System;
using UnityEngine;

[Serializable]
public class EngineCursor
{
    public Texture2D tex;
    public Texture2D verticalScrollRollover;
    public Texture2D horizontalScrollRollover;
    public Texture2D buttonRollover;
    public int cursorSize;
    public float virtualSpeed;
    public float userVirtualSpeed;
    public bool show;
    public int joystickCount;
    public float isButton;                  // script calculated
    public float canVerticalScroll;
    public float canHorizontalScroll;
    public float isCameraRotation;
    public Vector2 oldMousePosition;
    public float x;
    public float y;
    public Rect mouseRect;

    /// <summary>
    /// Sets cursorSize to 48, virtualSpeed to 500 and userVirtualSpeed to 1. Every other field
    /// keeps its type default, so show starts false and the textures start null.
    /// </summary>
    public EngineCursor()
    {
        cursorSize = 48;
        virtualSpeed = 500f;
        userVirtualSpeed = 1;
    }
}
