/*
 * Builds small sprite scenes by hand and checks how controllers pick and fade sprites: a
 * hieroglyph row looks up part sprites by attribute and trait and blinks its spots in turn, a
 * location shows one path image and fades it in a loop, a tree spot sets up its doors, and an
 * achievement shows its texts in a language. Row also adds the part map that the tree spot test
 * needs for its door signs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpriteTests : GameTest
{
	/// <summary>
	/// Five sprites named by part and trait, e.g. nose0 to nose4, so a trait value indexes its
	/// sprite.
	/// </summary>
	static List<Sprite> Sprites(string part) => Enumerable.Range(0, 5).Select(trait => new Sprite { name = part + trait }).ToList();

	/// <summary>A row of five spots with their faders, and the part map.</summary>
	static HieroglyphRowController Row(out List<SpriteRenderer> spots)
	{
		Scene.Fill(Scene.Add<PartMap>("Parts"), "_hairParts", Sprites("hair"), "_eyesParts", Sprites("eyes"), "_noseParts", Sprites("nose"), "_feetParts", Sprites("feet"));
		HieroglyphRowController row = Scene.Add<HieroglyphRowController>("Row");
		spots = Enumerable.Range(0, 5).Select(i => Scene.Add<SpriteRenderer>("Spot " + i, row.gameObject)).ToList();
		spots.ForEach(spot => spot.gameObject.AddComponent<SpriteFader>());
		return Scene.Fill(row, "_spots", spots);
	}

	[Fact]
	public void HieroglyphRowShowsEachTraitsPartAndHidesEmptySpots()
	{
		HieroglyphRowController row = Row(out List<SpriteRenderer> spots);
		row.Attribute = ZoombiniAttributes.NOSE;
		// A trait of -1 marks an empty spot, which is hidden; a trait of 4 shows nose4.
		row.TraitValues = new List<int> { 0, -1, 2, -1, 4 };
		row.UpdateDisplay();
		Assert.Equal(new[] { true, false, true, false, true }, spots.Select(spot => spot.gameObject.activeSelf));
		Assert.Equal("nose4", spots[4].sprite.name);

		// Filling a spot later turns it back on with its new sprite.
		row.TraitValues = new List<int> { 0, 3, 2, -1, 4 };
		row.UpdateDisplay();
		Assert.Equal((true, "nose3"), (spots[1].gameObject.activeSelf, spots[1].sprite.name));
	}

	[Fact]
	public void BlinkSequenceBlinksEverySpotOnceFromLastToFirst()
	{
		HieroglyphRowController row = Row(out List<SpriteRenderer> spots);
		row.StartCoroutine(row.BlinkSequence());
		List<int> order = new List<int>();
		// Over 200 frames at most one spot is dimmed at a time; each spot's first dimming is
		// recorded, and the order must run from the last spot to the first.
		for (int frame = 0; frame < 200; frame++)
		{
			Engine.RunFrames();
			int[] dimmed = Enumerable.Range(0, 5).Where(i => spots[i].color.a < 1f).ToArray();
			Assert.True(dimmed.Length <= 1);
			if (dimmed.Length == 1 && !order.Contains(dimmed[0])) order.Add(dimmed[0]);
		}
		Assert.Equal(new[] { 4, 3, 2, 1, 0 }, order);
	}

	[Fact]
	public void PathLevelShowsOnlyItsImageAndLoopsItsFade()
	{
		List<GameObject> images = Enumerable.Range(0, 3).Select(i => Scene.Make("Path image " + i)).ToList();
		SpriteRenderer sprite = images[1].AddComponent<SpriteRenderer>();
		images[1].AddComponent<SpriteFader>();
		InterstitialLocationController location = Scene.Fill(Scene.Add<InterstitialLocationController>("Location"), "_pathImages", images);

		// Level 1 shows only the second image and, with the loop flag, starts its fade.
		location.SetPathLevel(1, true);
		Assert.Equal(new[] { false, true, false }, images.Select(image => image.activeSelf));
		float last = 1f;
		// The alpha must go from 1 to 0, back to 1 and to 0 again, changing by no more than 0.25
		// per frame and reaching each target within 20 frames.
		foreach (float alpha in new[] { 0f, 1f, 0f })
		{
			for (int frame = 0; frame < 20 && last != alpha; frame++)
			{
				Engine.RunFrames();
				Assert.InRange(sprite.color.a, last - 0.25f, last + 0.25f);
				last = sprite.color.a;
			}
			Assert.Equal(alpha, last);
		}
		// Level 3 matches none of the three images, so all are hidden.
		location.SetPathLevel(3);
		Assert.DoesNotContain(images, image => image.activeSelf);
	}

	[Fact]
	public void TreeSpotReachesEveryDoor()
	{
		Row(out _);
		TreeSpotController spot = Scene.Add<TreeSpotController>("Tree spot");
		spot.doors = Enumerable.Range(0, 2).Select(i => Scene.Fill(Scene.Add<DoorController>("Door " + i),
			"_sign", Scene.Add<SpriteRenderer>("Sign " + i), "_bars", Scene.Make("Bars " + i), "_platform", Scene.Make("Platform " + i))).ToList();
		DoorController first = spot.doors[0], second = spot.doors[1];
		spot.SetIndices(2, 3);
		// With two doors, SetIndices passes row and column to each and numbers their hallways 0
		// and 1; a spot with a single door gives it -1.
		Assert.Equal((2, 3, 0, 1), (first.rowIndex, second.columnIndex, first.hallwayIndex, second.hallwayIndex));
		TreeSpotController single = Scene.Add<TreeSpotController>("Single door spot");
		single.doors = new List<DoorController> { first };
		single.SetIndices(2, 3);
		Assert.Equal(-1, first.hallwayIndex);

		spot.SetCriterion(ZoombiniAttributes.EYES, 2);
		spot.InitAppearance();
		// The criterion puts the eyes2 sprite on both signs; the bars stay hidden until
		// SetDoorsBarred.
		Assert.Equal(("eyes2", "eyes2", false), (Scene.Find<SpriteRenderer>("Sign 0").sprite.name, Scene.Find<SpriteRenderer>("Sign 1").sprite.name, Shown("Bars 1")));
		spot.SetDoorsBarred();
		spot.SetInspectionEnabled(true);
		Assert.True(Shown("Bars 0") && Shown("Bars 1") && first.InspectionEnabled && second.InspectionEnabled);

		second.inspectedZoombinis.Add(Scene.Add<MultipartBodyController>("Inspected"));
		spot.PutAwayAllInspectedZoombinis();
		Assert.Empty(second.inspectedZoombinis);
		// Retracting all platforms but the given door's hides platform 0 and keeps platform 1.
		spot.RetractAllPlatforms(second);
		Assert.Equal((false, true), (Shown("Platform 0"), Shown("Platform 1")));
	}

	[Fact]
	public void AchievementShowsTheTextsOfTheLanguage()
	{
		SingleAchievementController display = Scene.Fill(Scene.Add<SingleAchievementController>("Achievement"),
			"_nameField", Scene.Add<Text>("Name"), "_descriptionField", Scene.Add<Text>("Description"));
		Achievement achievement = new Achievement { name_en = "Guide", description_en = "Lead a party", name_es = "Guía", description_es = "Guía un grupo" };
		// Without a language argument the English fields are shown; passing SPANISH switches to
		// the _es fields.
		display.DisplayAchievement(achievement);
		Assert.Equal(("Guide", "Lead a party"), (Label("Name"), Label("Description")));
		display.DisplayAchievement(achievement, Language.SPANISH);
		Assert.Equal(("Guía", "Guía un grupo"), (Label("Name"), Label("Description")));
	}
}
