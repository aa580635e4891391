using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// The planes are named with a two-digit index, so 1 gives SplashPlane_01; a plane that Find
	/// cannot see throws here instead of yielding a renderer.
	/// </summary>
	static Renderer Plane(int i) { return GameObject.Find("SplashPlane_0" + i).renderer; }

	[Fact]
	public void SplashFadesThreePlanesInTurnThenLoadsTheMenu()
	{
		Game.Scene("SplashScreen");
		Engine.Run(1f);
		// One second into the first fade the red channel must lie between 0.4 and 0.6, and the
		// texture must hold bytes, so the image file was read.
		Assert.InRange(Plane(1).material.color.r, 0.4f, 0.6f);
		Assert.NotNull(((Texture2D)Plane(1).material.mainTexture).bytes);
		Engine.Run(1.1f);
		Assert.Equal(Color.white, Plane(1).material.color);
		Engine.Run(4.1f);
		Assert.False(Plane(1).enabled);
		Assert.True(Plane(2).enabled);
		Assert.Equal("SplashScreen", Engine.sceneName);
		// Another 12.2 s carries the splash past its last plane, and only then does the scene
		// become MainMenu with the loop in its render-menu state.
		Engine.Run(12.2f);
		Assert.Equal("MainMenu", Engine.sceneName);
		Assert.Equal(enumGameLoopState.GAME_LOOP_RENDER_MENU, GameLoopState.en_GameLoopState);
		Assert.Empty(Engine.exceptions);
	}

	[Fact]
	public void HeldMouseButtonSkipsTheSplash()
	{
		Game.Scene("SplashScreen");
		Engine.Frame();
		// GetMouseButton also reads held buttons, so holding Mouse0 across one frame skips the
		// splash without a Press; the hold is released at once so later frames see the button up.
		Input.Hold(KeyCode.Mouse0, true);
		Engine.Frame();
		Input.Hold(KeyCode.Mouse0, false);
		Assert.Equal("MainMenu", Engine.sceneName);
		// Skipping leaves the loop at INIT_MENU, unlike the full splash run, which reaches
		// RENDER_MENU.
		Assert.Equal(enumGameLoopState.GAME_LOOP_INIT_MENU, GameLoopState.en_GameLoopState);
	}

	[Fact]
	public void MenuFadesInAClickFadesToTheLevelAndTabSwitchesToTheEditor()
	{
		Game.Scene("SplashScreen");
		GameLoopState.en_GameLoopState = enumGameLoopState.GAME_LOOP_INIT_MENU;
		Application.LoadLevel("MainMenu");
		Engine.Run(0.1f);
		Assert.Equal(ScreenFader.enumScreenFadeState.SCREEN_FADE_OUT, ScreenFader.instance.en_FadeState);
		Engine.Run(2f);
		Assert.Equal(ScreenFader.enumScreenFadeState.SCREEN_FADE_DISABLE, ScreenFader.instance.en_FadeState);

		Game.Key(KeyCode.Mouse0);
		Assert.Equal(enumGameLoopState.GAME_LOOP_DESTROY_MENU, GameLoopState.en_GameLoopState);
		Engine.Run(1f);
		Assert.InRange(ScreenFader.instance.fFadeBalance, 0.4f, 0.6f);
		Assert.Equal("MainMenu", Engine.sceneName);
		Engine.Run(1.1f);
		Assert.Equal("Level_01", Engine.sceneName);
		Engine.Frame();
		Assert.Equal(ScreenFader.enumScreenFadeState.SCREEN_FADE_OUT, ScreenFader.instance.en_FadeState);
		Assert.Equal(enumGameLoopState.GAME_LOOP_RENDER_GAME_LOOP, GameLoopState.en_GameLoopState);

		Game.Key(KeyCode.Tab);
		Engine.Frame();
		Assert.Equal("LevelEditor", Engine.sceneName);
		Game.Key(KeyCode.Tab);
		Engine.Frame();
		Assert.Equal("Level_01", Engine.sceneName);
		Assert.NotNull(Controller.instace);
		Assert.Empty(Engine.exceptions);
	}
}
