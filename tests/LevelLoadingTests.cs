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
}
