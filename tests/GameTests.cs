/*
 * Drives whole games through Host. Each helper sets one frame's input (the mouse cell, a button, a
 * GUI label), runs a single Frame and keeps the printed screen in screen for the asserts. Cells
 * are read straight from the wall's btn array, and a cell whose mine_num is -1 is taken to be a
 * mine, so a test can pick mines, numbered cells or zero cells directly. Host clears buttons and
 * pressed after every frame, so each click lasts one frame, and a scene loaded during a frame only
 * runs in the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Plays the example's scenes as a player would: a frame for each press, mouse move, click or wait.
public class GameTests
{
	/// <summary>
	/// Looked up again in every StartGame, because loading a scene replaces every object.
	/// </summary>
	BtnSpawn wall;
	string screen;

	string Frame(float seconds = 0) => screen = Host.Frame(seconds);

	void Press(string label)
	{
		Host.pressed = label;
		Frame();
	}

	// From the title: the game loads at the end of the frame and starts in the next.
	void StartGame()
	{
		// Column and row 0 lie outside the grid, so the mouse is over no cell while the title's
		// button is pressed.
		Host.column = Host.row = 0;
		Press("Game Start");
		Frame();
		wall = GameObject.Find("Wall").GetComponent<BtnSpawn>();
	}

	void NewGame()
	{
		Scenes.Register();
		Host.Load("Title");
		Frame();
		StartGame();
	}

	// The mouse onto the cell, with that button down in this frame.
	void Mouse(Click cell, int button = -1)
	{
		// btn_x and btn_y count from 0, while Host counts columns and rows from 1. A button of -1
		// leaves every button up, so the frame only moves the mouse.
		Host.column = cell.btn_x + 1;
		Host.row = cell.btn_y + 1;
		if (button >= 0) Host.buttons[button] = true;
		Frame();
	}

	void Left(Click cell) => Mouse(cell, 0);
	void Right(Click cell) => Mouse(cell, 1);

	/// <summary>
	/// The wall's prefab copies in the btn array's order, taken as their Click components.
	/// </summary>
	IEnumerable<Click> Cells => wall.btn.Cast<GameObject>().Select(o => o.GetComponent<Click>());
	Click Numbered => Cells.First(c => c.mine_num > 0);
	Click Mine => Cells.First(c => c.mine_num == -1);

	/// <summary>
	/// The cells at most one step away in both x and y, which is up to eight of them, found by
	/// comparing btn_x and btn_y.
	/// </summary>
	IEnumerable<Click> Around(Click cell) => Cells.Where(c => c != cell && Math.Abs(c.btn_x - cell.btn_x) <= 1 && Math.Abs(c.btn_y - cell.btn_y) <= 1);

	static string Shown(Click cell)
	{
		TextMesh text = cell.GetComponentInChildren<TextMesh>();
		// Mirrors Host's drawing, where a cell with hidden text prints as #.
		return text.renderer.enabled ? text.text : "#";
	}

	void AssertShows(params string[] texts) => Assert.All(texts, t => Assert.Contains(t, screen));

	[Fact]
	public void GameStartLoadsTheGame()
	{
		Scenes.Register();
		Host.Load("Title");
		Assert.Contains("[Game Start]", Frame());
		StartGame();
		Assert.DoesNotContain("[Game Start]", screen);
		// One # for each closed cell: 100 marks mean nothing has been opened.
		Assert.Equal(100, screen.Count(c => c == '#'));
	}

	[Fact]
	public void NewGameDealsTenMinesWithTheirCounts()
	{
		NewGame();
		Assert.Equal(10, Cells.Count(c => c.mine_num == -1));
		foreach (Click cell in Cells.Where(c => c.mine_num != -1))
			Assert.Equal(Around(cell).Count(c => c.mine_num == -1), cell.mine_num);
		Assert.Equal(100, screen.Count(c => c == '#'));
		AssertShows("Mine : 10", "Open : 0", "(x :0 y :0)", "02:00:00");
		Frame(1);
		AssertShows("02:00:00");
	}

	[Fact]
	public void HoverShowsTheCellAndGreysIt()
	{
		NewGame();
		Click cell = wall.btn[2, 3].GetComponent<Click>();
		Mouse(cell);
		AssertShows("(x :3 y :4)");
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), cell.renderer.material.color);
		Mouse(wall.btn[5, 5].GetComponent<Click>());
		Assert.Equal(new Color(1, 1, 1, 0), cell.renderer.material.color);
	}

	[Fact]
	public void LeftClickOpensAndStartsTheClock()
	{
		NewGame();
		Click cell = Cells.First(c => c.mine_num == 1);
		Left(cell);
		Assert.Equal("1", Shown(cell));
		Assert.Equal(new Color(0, 1, 1, 1), cell.renderer.material.color);
		Frame(1);
		AssertShows("01:59:00");
	}

	[Fact]
	public void ZeroOpensItsNeighboursInTurnThroughFlags()
	{
		NewGame();
		Click zero = Cells.First(c => c.mine_num == 0), flagged = Around(zero).First();
		Right(flagged);
		Left(zero);
		Assert.False(flagged.flag);
		Assert.Equal(flagged.mine_num.ToString(), Shown(flagged));
		foreach (Click open in Cells.Where(c => c.mine_num == 0 && c.open_flag))
			Assert.All(Around(open), c => Assert.Equal(c.mine_num.ToString(), Shown(c)));
	}

	[Fact]
	public void RightClickFlagsAndUnflags()
	{
		NewGame();
		Click cell = Numbered;
		Right(cell);
		Assert.Equal("!!", Shown(cell));
		AssertShows("Mine : 9");
		Left(cell);
		Assert.Equal("!!", Shown(cell));
		Right(cell);
		Assert.Equal("#", Shown(cell));
		AssertShows("Mine : 10");
	}

	[Fact]
	public void OpeningAMineEndsTheGame()
	{
		NewGame();
		Left(Numbered);
		Frame(1);
		Click mine = Mine;
		Left(mine);
		Assert.Equal("*", Shown(mine));
		Assert.Equal(Color.red, mine.renderer.material.color);
		Assert.Equal(mine.transform.position, GameObject.Find("Explosion").transform.position);
		AssertShows("GameOver");
		// The mine ended the game, so the extra second must leave the clock where the first one
		// put it.
		Frame(1);
		AssertShows("01:59:00");
		Click closed = Cells.First(c => !c.open_flag);
		Left(closed);
		Right(closed);
		Assert.Equal("#", Shown(closed));
		// The numbered cell and the mine are the only opens, so the clicks after GameOver opened
		// nothing.
		AssertShows("Open : 2");
	}

	[Fact]
	public void OpeningEveryOtherCellWinsButNotWhileOneIsFlagged()
	{
		// A flag stays only on a cell that no 0 cell touches: deal again in the rare game without one.
		Click kept = null;
		while (kept == null)
		{
			NewGame();
			kept = Cells.FirstOrDefault(c => c.mine_num != -1 && Around(c).All(n => n.mine_num != 0));
		}
		Right(kept);
		foreach (Click cell in Cells.Where(c => c != kept && c.mine_num != -1).ToList())
			if (!cell.open_flag) Left(cell);
		// With one safe cell still flagged and closed, the board is not cleared even though all
		// the others are open.
		Assert.DoesNotContain("GameClear", screen);
		// Unflagging and then opening that last safe cell is what wins.
		Right(kept);
		Left(kept);
		AssertShows("GameClear", "sound: clear", "Mine : 0");
		Frame(1);
		AssertShows("02:00:00");
	}

	[Fact]
	public void ClockRunsDownToTimeOver()
	{
		NewGame();
		Left(Numbered);
		// 30 seconds out of 02:00 leave 01:30; the next 100 overrun the clock, and it stops at
		// zero.
		Frame(30);
		AssertShows("01:30:00");
		Frame(100);
		AssertShows("00:00:00", "TimeOver", "sound: time over");
		Click closed = Cells.First(c => !c.open_flag);
		Left(closed);
		Assert.Equal("#", Shown(closed));
	}

	[Fact]
	public void ReturnTitleThenGameStartBeginsAfresh()
	{
		NewGame();
		Right(Numbered);
		Left(Mine);
		Press("Return Title");
		Assert.NotNull(GameObject.Find("Title"));
		StartGame();
		Assert.Equal(100, screen.Count(c => c == '#'));
		AssertShows("Mine : 10", "Open : 0", "(x :0 y :0)", "02:00:00");
		Assert.DoesNotContain("GameOver", screen);
	}

	[Fact]
	public void OpenCountsThePlayersOpens()
	{
		NewGame();
		// Numbered cells open only themselves, so each click adds exactly one to the count.
		Click[] numbered = Cells.Where(c => c.mine_num > 0).Take(2).ToArray();
		Left(numbered[0]);
		Frame(1);
		AssertShows("Open : 1", "01:59:00");
		Left(numbered[1]);
		AssertShows("Open : 2");
	}
}
