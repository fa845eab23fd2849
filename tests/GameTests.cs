/*
 * Runs the whole scene through Program.Run with scripted mouse moves and checks the captured log
 * and final dump. Load drags each cloth to the screen centre, where the washer is. Powder drags
 * the scoop onto the box and holds it there for a second, and Power clicks the power button and
 * waits ten seconds.
 */
using System;
using System.IO;
using Xunit;

public class GameTests {
	const string Load = "press 128 307\ndrag 512 384\nrelease\npress 128 154\ndrag 512 384\nrelease\npress 282 154\ndrag 512 384\nrelease\npress 282 307\ndrag 512 384\nrelease\n";
	const string Powder = "press 934 307\ndrag 819 154\nwait 1\nrelease\n";
	const string Power = "press 627 499\nrelease\nwait 10\n";
	const string Wash = Load + Powder + Power;
	const string TakeOne = "press 512 384\ndrag 900 600\nrelease\n";

	static string Play(string moves) {
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Run(new StringReader(moves));
		return output.ToString();
	}

	[Fact]
	public void FourthClothOnTheWasherClosesTheDoor() {
		// Both drags that start at y 307 now end at pixel x 700, about 2.45 units right of the
		// washer, so they miss it and only two cloths go in.
		Assert.DoesNotContain("DoorClose", Play(Load.Replace("307\ndrag 512", "307\ndrag 700")));
		Assert.Contains("Door: DoorClose", Play(Load));
	}

	[Fact]
	public void EmptyingTheBoxLightsThePowerButton() => Assert.Contains("PowerButton: powerButton frame 1", Play(Powder));

	[Fact]
	public void PowerButtonWashesOnlyWithClothesAndPowder() {
		Assert.DoesNotContain("Timer:", Play(Load + Power));
		Assert.Contains("ClothWashing: plays", Play(Wash));
	}

	[Fact]
	public void CleanClothesComeOutOneAtATime() {
		Assert.Matches("Cloth0 frame 1(.|\n)*Cloth1 True -1 -51 -2\nCloth2 True 0 0 -10\nCloth3 True 5.05", Play(Wash + TakeOne + "press 512 384\nrelease\npress 512 384\nrelease\n"));
		Assert.Contains("Cloth0 True 5.05", Play(Wash + TakeOne + TakeOne + TakeOne + TakeOne + "press 512 384\n"));
	}
}
