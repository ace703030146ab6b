/*
 * Builds single-object scenes under the name Parts and runs single frames to test the viewport,
 * tiled sprite and mine number scripts in isolation.
 */
using System;
using UnityEngine;
using Xunit;

// The scripts and the engine stand-in keep their state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartsTests
{
	/// <summary>
	/// The builder is registered again each time, so Load runs this test's scene.
	/// </summary>
	static void Load(Action build)
	{
		Host.scenes["Parts"] = build;
		Host.Load("Parts");
	}

	[Fact]
	public void ViewportFitsTheRectangleBetweenItsTransforms()
	{
		Camera camera = null;
		UIViewport viewport = null;
		Load(() =>
		{
			Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
			Camera.main.orthographicSize = 300; // one unit a pixel on 800x600, 0 at the middle
			GameObject topLeft = new GameObject("TopLeft"), bottomRight = new GameObject("BottomRight");
			topLeft.transform.position = new Vector3(-200, 150, 0);
			bottomRight.transform.position = new Vector3(200, -150, 0);
			GameObject o = Scenes.Root("Viewport");
			camera = o.AddComponent<Camera>();
			viewport = o.AddComponent<UIViewport>();
			viewport.topLeft = topLeft.transform;
			viewport.bottomRight = bottomRight.transform;
			viewport.fullSize = 2;
		});
		Host.Frame(0);
		// At one unit per pixel, (-200, 150) lands on screen at (200, 450) and (200, -150) at
		// (600, 150). As fractions of 800x600 that gives x 0.25, y 0.25, width 0.5 and height 0.5.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal(1f, camera.orthographicSize);

		viewport.bottomRight = null;
		camera.rect = new Rect(0, 0, 1, 1);
		Host.Frame(0);
		Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);
	}

	[Fact]
	public void TiledSpriteIsAlwaysTiled()
	{
		UISlicedSprite sprite = null;
		Load(() => sprite = Scenes.Root("Sprite").AddComponent<UITiledSprite>());
		Host.Frame(0);
		Assert.Equal(UISlicedSprite.Type.Tiled, sprite.type);
	}

	[Fact]
	public void MineNumShowsItsStringOnItsTextMesh()
	{
		TextMesh mesh = null;
		Load(() =>
		{
			GameObject o = Scenes.Root("Mine");
			mesh = o.AddComponent<TextMesh>();
			mesh.text = "x";
			o.AddComponent<Mine_num>();
		});
		Mine_num.mine_num = "3";
		Host.Frame(0);
		// The first frame also sends Start, and the text is still empty after it; the value set
		// again shows in the next frame.
		Assert.Equal("", mesh.text);
		Mine_num.mine_num = "3";
		Host.Frame(0);
		Assert.Equal("3", mesh.text);
	}
}
