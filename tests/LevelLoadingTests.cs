using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelLoadingTests : GameTest
{
	[Fact]
	public void StartingTheGameLaysTheLevelsCellsOnTheGrid()
	{
		GameScene scene = StartGame(1, 1, ManagerVars.MODE_CHALLENGE);

		List<BubbleScript> laid = new List<BubbleScript>(Object.FindObjectsOfType<BubbleScript>());
		laid.RemoveAll(b => !b.casted);
		Assert.Equal(32, laid.Count);
		BubbleScript corner = laid.Find(b => b.line == 15 && b.column == 0);
		Assert.Equal(0, corner.type);
		Assert.Equal(scene.gameManager.getPos(15, 0), corner.transform.position);
		Assert.Equal(4, PackManager.maxColor);
		// 2 attached groups and 6 others of 4 colours: (2*1.5*4 + 6*0.45*4) * 0.8 * 1.5.
		Assert.Equal(27.36f, scene.packManager.resolutionTime3Stars, 3);
		Assert.Equal(32.832f, scene.packManager.resolutionTime2Stars, 3);
	}

	[Fact]
	public void Level2LaysItsSpecialsAndLeavesThemOutOfTheGroups()
	{
		GameScene scene = StartGame(1, 2, ManagerVars.MODE_CHALLENGE);

		Assert.Equal(32, Laid().Count);
		// 196608 is special 3 (a bomb, from its pool), 65536 special 1 (a multicolour).
		Assert.Equal(13, At(14, 2).type);
		Assert.Equal("bubbleBomb(Clone)", At(14, 2).name);
		Assert.Equal(11, At(13, 4).type);
		Assert.Equal(4, At(14, 7).type);
		Assert.Equal(5, PackManager.maxColor);
		// 3 attached groups and 10 others of 5 colours: (3*1.5*5 + 10*0.45*5) * 0.8 * 1.5.
		Assert.Equal(54f, scene.packManager.resolutionTime3Stars, 3);
		Assert.Equal(64.8f, scene.packManager.resolutionTime2Stars, 3);
	}

	[Fact]
	public void Level3LeavesItsEmptyCellsOutOfTheGridAndTheGroups()
	{
		GameScene scene = StartGame(1, 3, ManagerVars.MODE_CHALLENGE);

		Assert.Equal(8, Laid().Count);
		Assert.Null(At(14, 0));
		Assert.Equal(3, At(13, 2).type);
		// 2 attached groups and 2 others of 4 colours: (2*1.5*4 + 2*0.45*4) * 0.8 * 1.5.
		Assert.Equal(18.72f, scene.packManager.resolutionTime3Stars, 3);
		Assert.Equal(22.464f, scene.packManager.resolutionTime2Stars, 3);
	}

	[Fact]
	public void Level4JoinsAGroupThroughTheLowerDiagonalAndFoldsColours8And9()
	{
		GameScene scene = StartGame(1, 4, ManagerVars.MODE_CHALLENGE);

		// Colours 8 and 9 are laid as 2 and 3, and the 4 colours placed replace maxc 6.
		Assert.Equal(2, At(13, 0).type);
		Assert.Equal(3, At(12, 1).type);
		Assert.Equal(4, PackManager.maxColor);
		// The 0s join only through row 2's lower diagonal: 1 attached group and 3 others.
		Assert.Equal(13.68f, scene.packManager.resolutionTime3Stars, 3);
		Assert.Equal(16.416f, scene.packManager.resolutionTime2Stars, 3);
	}

	private static List<BubbleScript> Laid()
	{
		return new List<BubbleScript>(Object.FindObjectsOfType<BubbleScript>()).FindAll(b => b.casted);
	}

	private static BubbleScript At(int line, int column)
	{
		return Laid().Find(b => b.line == line && b.column == column);
	}
}
