using UnityEngine;
using Xunit;

public class CursorTests : EngineTest
{
	private Texture2D plain = new Texture2D();
	private Texture2D button = new Texture2D();
	private Texture2D verticalScroll = new Texture2D();
	private Texture2D horizontalScroll = new Texture2D();

	// An Engine that shows its cursor, after a first frame.
	private Engine ShowingCursor()
	{
		Engine engine = LoadEngine(setup =>
		{
			setup.cursor.show = true;
			setup.cursor.tex = plain;
			setup.cursor.buttonRollover = button;
			setup.cursor.verticalScrollRollover = verticalScroll;
			setup.cursor.horizontalScrollRollover = horizontalScroll;
		});
		EngineHost.RunFrame();
		return engine;
	}

	[Fact]
	public void TheCursorFollowsTheMouseAndWithoutJoysticksStaysWithIt()
	{
		Engine engine = ShowingCursor();
		Input.mousePosition = new Vector3(100, 200, 0);
		EngineHost.RunFrame();
		// y is the screen height less the mouse y (720 - 200 = 520), and the cursor is drawn 48 by
		// 48.
		Assert.Equal(new Rect(100, 520, 48, 48), GUI.drawnRect);
		Assert.Same(plain, GUI.drawnTexture);
		Input.axes["Horizontal"] = 1;
		// With no joystick names, a nonzero axis doesn't move the cursor away from the mouse x.
		EngineHost.RunFrame();
		Assert.Equal(100, engine.cursor.x);
	}

	[Fact]
	public void WithJoysticksAndAStillMouseTheAxesMoveTheCursorInsideTheScreen()
	{
		Input.joystickNames = new[] { "Pad" };
		Engine engine = ShowingCursor();
		engine.cursor.userVirtualSpeed = 2;
		Input.mousePosition = new Vector3(100, 100, 0);
		EngineHost.RunFrame();
		Input.axes["Horizontal"] = 1;
		Input.axes["Vertical"] = -0.5f;
		EngineHost.RunFrame();
		// One frame at speed 2 moves x by 20 and y by -10, in step with the axes 1 and -0.5.
		Assert.Equal(120, engine.cursor.x, 1);
		Assert.Equal(90, engine.cursor.y, 1);
		Input.axes["Horizontal"] = -1;
		Input.axes["Vertical"] = 1;
		RunFrames(50);
		// Fifty frames pushing toward an edge leave the cursor 4 pixels inside it: x is 4, and y
		// is 720 - 4.
		Assert.Equal(4, engine.cursor.x);
		Assert.Equal(Screen.height - 4, engine.cursor.y);
	}

	[Fact]
	public void TheLiveTimerChoosesTheRolloverTextureAndCountsDown()
	{
		Engine engine = ShowingCursor();
		// The 0.03 button timer outlasts one 0.02-second frame but not two; the button texture
		// wins over both scroll textures, and vertical wins over horizontal.
		engine.cursor.isButton = 0.03f;
		engine.cursor.canVerticalScroll = 1;
		engine.cursor.canHorizontalScroll = 1;
		EngineHost.RunFrame();
		Assert.Same(button, GUI.drawnTexture);
		EngineHost.RunFrame();
		Assert.Same(verticalScroll, GUI.drawnTexture);
		engine.cursor.canVerticalScroll = 0;
		EngineHost.RunFrame();
		Assert.Same(horizontalScroll, GUI.drawnTexture);
	}
}
