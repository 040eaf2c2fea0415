/*
 * Tests that play Unity's part by hand against the scripts, with one fixture per area: the start
 * menu, the inventory, rooms, walking, notes and ingredients, the cauldron, torches and icons, and
 * movable furniture. RoomTest's constructor resets the shared singleton, the scene and the held
 * keys before each test. Its helpers build objects with their fields set before Awake and send
 * trigger, Update and FixedUpdate messages to one object at a time. Each test then reads the
 * inventory, the level name or positions to check what the scripts did.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The tests share the singleton, the scene and Input: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays Unity's part: each test starts from an empty scene, a fresh MainController and no keys.</summary>
public abstract class RoomTest
{
	protected RoomTest()
	{
		// The controller survives LoadLevel (the inventory test checks this), so it has to be
		// destroyed here first; after that it compares equal to null, and the next Instance access
		// is expected to give a fresh one.
		UnityEngine.Object.Destroy(MainController.Instance.gameObject);
		// Clears every other object and sets the level name to "test", which the tests that expect
		// no room change assert against. Input.pressed is not cleared here, because Press empties
		// it itself.
		Application.LoadLevel("test");
		Input.held.Clear();
	}

	protected static Dictionary<string, bool> Inv => MainController.Instance.Inventary;

	protected static void Own(params string[] keys)
	{
		foreach (string key in keys) {
			Inv[key] = true;
		}
	}

	/// <summary>Inspector fields are set before Awake, as Unity loads a scene.</summary>
	protected static T Make<T>(Action<T> inspector = null, string tag = "Untagged") where T : Component, new()
	{
		// Unlike the example's Make, the object goes into no room list and is named after its
		// type.
		GameObject go = new GameObject(typeof(T).Name) { tag = tag };
		// While the object is inactive, AddComponent does not wake the component, so the inspector
		// callback runs before Awake, when SetActive(true) wakes it.
		go.SetActive(false);
		T component = go.AddComponent<T>();
		inspector?.Invoke(component);
		go.SetActive(true);
		return component;
	}

	protected static Movimiento_Player Player(float x = 0, float y = 0) => Make<Movimiento_Player>(p => {
		p.transform.position = new Vector3(x, y, 0);
		p.animator = p.gameObject.AddComponent<Animator>();
		p.gameObject.AddComponent<BoxCollider2D>();
	}, "Player");

	/// <summary>
	/// GetComponent returns null when the other object has no Collider2D, and the script then gets
	/// a null collider.
	/// </summary>
	protected static void Touch(Component thing, Component other, string message = "OnTriggerEnter2D") =>
		thing.gameObject.SendMessage(message, other.gameObject.GetComponent<Collider2D>());

	/// <summary>
	/// Sends Update only to this object, so other objects in the scene see no key press.
	/// </summary>
	protected static void Press(Component thing, string key)
	{
		Input.pressed.Add(key);
		thing.gameObject.SendMessage("Update");
		Input.pressed.Clear();
	}

	/// <summary>
	/// Runs FixedUpdate for the given number of frames with the key held, then releases every held
	/// key.
	/// </summary>
	protected static void Hold(Component thing, KeyCode key, int frames = 1)
	{
		Input.held.Add(key);
		for (int i = 0; i < frames; i++) {
			thing.gameObject.SendMessage("FixedUpdate");
		}
		Input.held.Clear();
	}

	/// <summary>
	/// Compares to four decimal places, so small float drift over many frames still passes.
	/// </summary>
	protected static void At(float x, float y, Vector3 position)
	{
		Assert.Equal(x, position.x, 4);
		Assert.Equal(y, position.y, 4);
	}
}

public class StartMenuTests : RoomTest
{
	static start_menu Button(string action, AudioSource music = null)
	{
		start_menu button = Make<start_menu>(m => { m.acction = action; m.audioSource = music; });
		// Start goes before the click so the button is set up first, as Unity would order it.
		button.gameObject.SendMessage("Start");
		button.gameObject.SendMessage("OnMouseDown");
		return button;
	}

	[Fact]
	public void Play_loads_room_1_and_the_music_goes_on()
	{
		AudioSource music = Make<AudioSource>();
		start_menu play = Button("play", music);
		Assert.Equal("Room_1", Application.loadedLevelName);
		// The load destroyed the button, which now compares equal to null, while the music is
		// expected to have been kept.
		Assert.True(play == null);
		Assert.True(music != null);
	}

	[Theory]
	[InlineData("exit", true)]
	[InlineData("credits", false)]
	public void Exit_quits_and_another_action_does_nothing(string action, bool quits)
	{
		bool quit = false;
		Action onQuit = () => quit = true;
		// quitting is a static event shared by all tests, so the handler is removed again right
		// after the click.
		Application.quitting += onQuit;
		Button(action);
		Application.quitting -= onQuit;
		Assert.Equal(quits, quit);
		Assert.Equal("test", Application.loadedLevelName);
	}
}

public class MainControllerTests : RoomTest
{
	[Fact]
	public void The_inventory_starts_empty_handed_and_lasts_across_rooms()
	{
		MainController first = MainController.Instance;
		// Expects 36 inventory entries in a fresh controller.
		Assert.Equal(36, Inv.Count);
		// Only the floor items, the keys without "_", start true: they lie in their rooms.
		Assert.All(Inv, item => Assert.Equal(!item.Key.Contains('_'), item.Value));
		Own("i_key");
		Application.LoadLevel("Room_2");
		Assert.Same(first, MainController.Instance);
		Assert.True(Inv["i_key"]);
	}
}

public class RoomTests : RoomTest
{
	[Fact]
	public void The_player_at_the_exit_changes_room()
	{
		Change_scene exit = Make<Change_scene>(e => { e.level = "Room_3"; e.origin = "Room_2"; });
		// A collider on an object not tagged Player must not trigger the exit.
		Touch(exit, Make<BoxCollider2D>());
		Assert.Equal("test", Application.loadedLevelName);
		Touch(exit, Player());
		Assert.Equal(("Room_2", "Room_3"), (MainController.Instance.origin, MainController.Instance.destiny));
		Assert.Equal("Room_3", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("Room_1", "Room_2", 0, 3)]
	[InlineData("Room_4", "Room_2", 5, 5)]
	[InlineData("Room_1", "Room_5", 5, 5)]
	public void The_player_is_placed_by_the_door_it_came_through(string origin, string destiny, float x, float y)
	{
		MainController.Instance.origin = origin;
		MainController.Instance.destiny = destiny;
		// Only coming from Room_1 into Room_2 moves the player, to (0, 3). The other pairs leave
		// it where it was made, at (5, 5).
		At(x, y, Player(5, 5).transform.position);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void Doors_open_with_spell_1_and_lava_with_spell_3(bool spell_1, bool spell_3)
	{
		Inv["i_spell_1"] = spell_1;
		Inv["i_spell_3"] = spell_3;
		// Doors and lava are made before the player because the player's setup is expected to set
		// isTrigger on the tagged colliders that already exist.
		BoxCollider2D door = Make<BoxCollider2D>(tag: "door");
		BoxCollider2D lava = Make<BoxCollider2D>(tag: "lava");
		Player();
		Assert.Equal((spell_1, spell_3), (door.isTrigger, lava.isTrigger));
	}
}

public class WalkingTests : RoomTest
{
	[Theory]
	[InlineData(KeyCode.LeftArrow, -1, 0, 3)]
	[InlineData(KeyCode.RightArrow, 1, 0, 4)]
	[InlineData(KeyCode.UpArrow, 0, 1, 2)]
	[InlineData(KeyCode.DownArrow, 0, -1, 1)]
	public void Each_arrow_walks_one_way(KeyCode key, int dx, int dy, int walk)
	{
		Movimiento_Player player = Player();
		Hold(player, key);
		// One held FixedUpdate is expected to move the player 0.06 along the arrow's axis and to
		// set walk to the key's own value.
		At(dx * 0.06f, dy * 0.06f, player.transform.position);
		Assert.Equal(walk, player.animator.GetInteger("walk"));
		player.gameObject.SendMessage("FixedUpdate");
		// A frame with no key held resets walk to 0.
		Assert.Equal(0, player.animator.GetInteger("walk"));
	}

	[Fact]
	public void No_step_while_not_permitted_or_summoning()
	{
		Movimiento_Player player = Player();
		player.permitir = false;
		Hold(player, KeyCode.UpArrow);
		player.permitir = true;
		// A walk value of 5 also blocks stepping, until the player receives summoningEnd.
		player.animator.SetInteger("walk", 5);
		Hold(player, KeyCode.UpArrow);
		At(0, 0, player.transform.position);
		player.gameObject.SendMessage("summoningEnd");
		Hold(player, KeyCode.UpArrow);
		At(0, 0.06f, player.transform.position);
	}
}

public class NoteAndIngredientTests : RoomTest
{
	[Fact]
	public void Reading_a_note_teaches_its_recipe_while_near()
	{
		GameObject paper = new GameObject("paper");
		paper.SetActive(false);
		Collision note = Make<Collision>(n => { n.text = "recipe_2"; n.firstPapire = paper; });
		Movimiento_Player player = Player();
		// Pressing before any touch must do nothing, so nothing is learned or shown.
		Press(note, "space");
		Assert.False(Inv["recipe_2"] || paper.activeSelf);
		Touch(note, player);
		// After a touch, enter works as well as space.
		Press(note, "enter");
		Assert.True(Inv["recipe_2"] && paper.activeSelf);
		Touch(note, player, "OnTriggerExit2D");
		Assert.False(paper.activeSelf);
	}

	[Fact]
	public void An_ingredient_is_picked_up_once_its_recipe_is_known()
	{
		Item_show bone = Make<Item_show>(i => { i.floor_item = "bone"; i.recipe_father = "recipe_1"; });
		bone.gameObject.SendMessage("Start");
		Touch(bone, Player());
		Press(bone, "space");
		Assert.False(Inv["i_bone"]);
		Own("recipe_1");
		Press(bone, "space");
		Assert.True(Inv["i_bone"]);
		// The floor key "bone" turns false once "i_bone" is owned, so a later Start in that room
		// hides the object (see the next test).
		Assert.False(Inv["bone"]);
		Assert.True(bone == null);
	}

	[Fact]
	public void A_taken_ingredient_is_hidden_when_its_room_starts()
	{
		Inv["bone"] = false;
		Item_show bone = Make<Item_show>(i => i.floor_item = "bone");
		bone.gameObject.SendMessage("Start");
		Assert.False(bone.gameObject.activeSelf);
	}
}

public class CauldronTests : RoomTest
{
	[Fact]
	public void Each_press_brews_the_first_affordable_unbrewed_spell()
	{
		Own("i_key", "i_bone", "i_stone", "i_wood", "i_glove", "i_rope");
		Cauldron cauldron = Make<Cauldron>();
		Touch(cauldron, Player());
		// With the ingredients for both spells owned, each press brews only one spell, in order.
		Press(cauldron, "space");
		Assert.True(Inv["i_spell_1"]);
		Assert.False(Inv["i_spell_2"]);
		Press(cauldron, "space");
		Assert.True(Inv["i_spell_2"]);
	}

	[Fact]
	public void Nothing_is_brewed_without_all_three_ingredients_or_away()
	{
		Own("i_key", "i_bone");
		Cauldron cauldron = Make<Cauldron>();
		Movimiento_Player player = Player();
		Touch(cauldron, player);
		Press(cauldron, "space");
		Own("i_stone");
		// Leaving the trigger stops brewing even though all three ingredients for spell_1 are now
		// owned.
		Touch(cauldron, player, "OnTriggerExit2D");
		Press(cauldron, "space");
		Assert.False(Inv["i_spell_1"]);
	}

	[Fact]
	public void Spell_4_removes_the_final_door()
	{
		// Made active and tagged, without Make, so the cauldron script can find it by tag.
		GameObject door = new GameObject("final door") { tag = "final_door" };
		Own("i_powder", "i_salt", "i_scissors");
		Cauldron cauldron = Make<Cauldron>();
		Touch(cauldron, Player());
		Press(cauldron, "space");
		Assert.True(Inv["i_spell_4"]);
		Assert.False(door.activeSelf);
	}
}

public class TorchAndIconTests : RoomTest
{
	[Fact]
	public void A_torch_opens_its_door_from_near()
	{
		BoxCollider2D door = Make<BoxCollider2D>();
		Torch torch = Make<Torch>(t => { t.door = door.gameObject; t.animator = t.gameObject.AddComponent<Animator>(); t.door_sound = t.gameObject.AddComponent<AudioSource>(); });
		Press(torch, "space");
		Assert.False(door.isTrigger);
		Touch(torch, Player());
		Press(torch, "space");
		Assert.True(door.isTrigger);
		Assert.True(torch.animator.GetBool("Open"));
	}

	[Fact]
	public void An_icon_shows_once_its_item_is_owned()
	{
		ui_start icon = Make<ui_start>(u => { u.i_name = "i_rope"; u.gameObject.AddComponent<SpriteRenderer>(); });
		SpriteRenderer sprite = icon.gameObject.GetComponent<SpriteRenderer>();
		icon.gameObject.SendMessage("Start");
		Assert.False(sprite.enabled);
		Own("i_rope");
		icon.gameObject.SendMessage("Update");
		Assert.True(sprite.enabled);
	}
}

public class FurnitureTests : RoomTest
{
	[Fact]
	public void With_spell_2_the_arrows_push_the_table_within_its_bounds()
	{
		Own("i_spell_2");
		Movimiento_Player player = Player();
		Mover wall = Make<Mover>(m => m.tipo_obstaculo = "muro");
		// A fresh "muro" is expected to start at (-2.5, -0.5) when nothing has been saved yet.
		At(-2.5f, -0.5f, wall.transform.position);
		Mover_Mesa table = Make<Mover_Mesa>(t => { t.mov = wall; t.mov_Play = player; });
		Touch(table, player);
		Press(table, "space");
		// While the table is being pushed, the player may not walk.
		Assert.False(player.permitir);
		Hold(wall, KeyCode.UpArrow, 100);
		// After 100 frames up, the wall is expected to stop at the top bound of 2.5, overshooting
		// by at most part of one step.
		Assert.InRange(wall.transform.position.y, 2.5f, 2.56f);
		Hold(wall, KeyCode.DownArrow, 100);
		Assert.InRange(wall.transform.position.y, -2.56f, -2.5f);
		Hold(wall, KeyCode.UpArrow);
		At(-2.5f, wall.transform.position.y, MainController.Instance.posic_obstaculo);
		// A new wall is expected to start from the position the controller saved.
		At(-2.5f, wall.transform.position.y, Make<Mover>(m => m.tipo_obstaculo = "muro").transform.position);
		Press(table, "space");
		Assert.True(player.permitir);
		Assert.False(wall.mover);
	}

	[Fact]
	public void The_second_table_is_saved_in_its_own_slot()
	{
		Own("i_spell_2");
		Movimiento_Player player = Player();
		Mover1 passage = Make<Mover1>(m => m.tipo_obstaculo = "pasadizo");
		Mover_Mesa1 table = Make<Mover_Mesa1>(t => { t.mov = passage; t.mov_Play = player; });
		Touch(table, player);
		Press(table, "space");
		Hold(passage, KeyCode.DownArrow, 5);
		At(2.12f, -0.7f, MainController.Instance.posic_obstaculo_2);
		// Moving the second table leaves the first slot at its default.
		At(-2.5f, -0.5f, MainController.Instance.posic_obstaculo);
		At(2.12f, -0.7f, Make<Mover1>(m => m.tipo_obstaculo = "pasadizo").transform.position);
		Press(table, "space");
		Assert.True(player.permitir);
		Assert.False(passage.mover);
	}

	[Fact]
	public void Without_spell_2_or_a_touch_the_table_stays()
	{
		Movimiento_Player player = Player();
		Mover wall = Make<Mover>(m => m.tipo_obstaculo = "muro");
		Mover_Mesa table = Make<Mover_Mesa>(t => { t.mov = wall; t.mov_Play = player; });
		Touch(table, player);
		Press(table, "space");
		Own("i_spell_2");
		// pulsar is cleared by hand before the second press, which then comes with spell_2 owned.
		// The test expects both presses to leave the player free and the wall not moving.
		table.pulsar = false;
		Press(table, "space");
		Assert.True(player.permitir);
		Assert.False(wall.mover);
	}
}
