/*
 * Drives the sliding progress page and the drag puzzle with clicks and holds, reading offsets,
 * slot numbers and the screen dump.
 */
using UnityEngine;
using Xunit;

public class SlideButtonAndPuzzleTests : SceneTest
{
	[Fact]
	public void ProgressPageSlidesInAndAClickedIconShowsItsAchievement()
	{
		var sbm = Find<SlideButtonManager>("ButtonManager");
		Frames(120);
		// Setting every alternate batch to the button's own batch leaves button 70 the only one
		// that swaps when goSwap is set.
		foreach (var b in sbm.slideButtons) b.alternateBatch = b.batch;
		sbm.slideButtons[70].alternateBatch = 14; // a spare button swaps into the progress page's batch
		sbm.goSwap = true;
		Run("press Escape");
		Frames(60);
		Run("click 1024 468");
		Frames(5);
		// Five frames after the click the button is still mid-slide; 30 frames later it has
		// settled at 0.
		Assert.InRange(sbm.slideButtons[29].offset, 0.1f, 0.9f);
		Frames(30);
		Assert.Equal(0f, sbm.slideButtons[29].offset);
		Assert.Equal(0f, sbm.slideButtons[70].offset);
		Assert.Contains("RepeatButton [641,180 187x166] <achievementIcon8>", Run("screen"));
		Run("click 650 270");
		Frames(30);
		string screen = Run("screen");
		Assert.Contains("TutorialText3D \"Land cleanly after a stunt\"", screen);
		Assert.Contains("<achievementIcon8> 0/10", screen);
		Run("hold 620 620 1");
		Assert.Contains("orderNo=46", Run("screen"));
	}

	[Fact]
	public void DragPuzzleFailsWhenTimeRunsOutAndIsSolvedThroughItsSlots()
	{
		var drag = Find<DragStunts>("DragStunts");
		var timer = drag.timer.GetComponent<Renderer>();
		Frames(60);
		Run("click 50 360");
		Assert.True(timer.enabled);
		// Holds at x 150, 250 and 350 fill only the first slot.
		for (int x = 150; x <= 350; x += 100) Run("hold " + x + " 360 1");
		Assert.Equal(1, drag.slotNr);
		Vector3 toPiece = drag.mainButton.transform.position - drag.rotator.transform.position;
		Assert.Equal(0, Vector3.Angle(new Vector3(toPiece.x, 0, toPiece.z), drag.rotator.transform.rotation * Vector3.down), 1);
		Frames(250);
		Assert.Equal(0, drag.slotNr);
		Assert.False(drag.victory || drag.timerOn || timer.enabled);

		Frames(30);
		Run("click 50 360");
		// Eight holds, x 150 to 850 in steps of 100, solve the puzzle.
		for (int x = 150; x <= 850; x += 100) Run("hold " + x + " 360 1");
		Assert.True(drag.victory);
		Assert.False(timer.enabled);
		Assert.Contains("DragSlotText \"3\"", Run("screen"));
	}
}
