// Plays Unity's part for a short run, and no more: it makes the objects a room would hold, with
// the real scripts of src/ on them and their Inspector fields set, and runs their frames, keys and
// triggers. Every result comes from the scripts; UnityEngine is the stand-in in stubs/.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

List<GameObject> room = new List<GameObject>();
Dictionary<string, bool> before = new Dictionary<string, bool>(MainController.Instance.Inventary);
Movimiento_Player player = null;

// Inspector fields are set while the object is inactive, so they are there for Awake.
T Make<T>(string name, Action<T> inspector = null, string tag = "Untagged") where T : Component, new()
{
	GameObject go = new GameObject(name) { tag = tag };
	room.Add(go);
	go.SetActive(false);
	T component = go.AddComponent<T>();
	inspector?.Invoke(component);
	go.SetActive(true);
	return component;
}

Movimiento_Player MakePlayer() => Make<Movimiento_Player>("player", p => {
	p.animator = p.gameObject.AddComponent<Animator>();
	p.gameObject.AddComponent<BoxCollider2D>();
}, "Player");

void Start() => room.ToList().ForEach(go => go.SendMessage("Start"));

void Frame(params string[] keysPressed)
{
	Input.pressed.UnionWith(keysPressed);
	room.ToList().ForEach(go => go.SendMessage("FixedUpdate"));
	room.ToList().ForEach(go => go.SendMessage("Update"));
	Input.pressed.Clear();
}

void Touch(Component thing, string message = "OnTriggerEnter2D") =>
	thing.gameObject.SendMessage(message, player.gameObject.GetComponent<Collider2D>());

void Show(string step)
{
	Dictionary<string, bool> now = MainController.Instance.Inventary;
	string changed = string.Join(", ", now.Where(item => before[item.Key] != item.Value).Select(item => item.Key + "=" + item.Value));
	before = new Dictionary<string, bool>(now);
	Console.WriteLine($"{step,-28} level {Application.loadedLevelName,-7} player {(player != null ? player.transform.position.ToString() : "-"),-18} {changed}");
}

// The start menu: the music and the two buttons; play is clicked.
AudioSource music = new GameObject("menu music").AddComponent<AudioSource>();
start_menu play = Make<start_menu>("play", m => { m.acction = "play"; m.audioSource = music; });
Make<start_menu>("exit", m => m.acction = "exit");
Start();
play.gameObject.SendMessage("OnMouseDown");
Show("menu: play clicked");
Console.WriteLine($"{"",-28} the menu music plays on: {music != null}");

// Room_1: a player, a note that teaches recipe_1, its three ingredients, the cauldron, an exit.
room.Clear();
player = MakePlayer();
GameObject paper = new GameObject("paper");
paper.SetActive(false);
Collision note = Make<Collision>("note", n => { n.text = "recipe_1"; n.firstPapire = paper; });
Item_show[] ingredients = new[] { "key", "bone", "stone" }.Select(item =>
	Make<Item_show>(item, i => { i.floor_item = item; i.recipe_father = "recipe_1"; })).ToArray();
Cauldron cauldron = Make<Cauldron>("cauldron");
Change_scene exit = Make<Change_scene>("exit", e => { e.level = "Room_2"; e.origin = "Room_1"; });
Start();
Show("Room_1 starts");

Input.held.Add(KeyCode.RightArrow);
for (int i = 0; i < 10; i++) {
	Frame();
}
Input.held.Clear();
Show("walked right 10 frames");

Touch(note);
Frame("space");
Show("read the note");
Console.WriteLine($"{"",-28} the paper shows: {paper.activeSelf}");
Touch(note, "OnTriggerExit2D");

foreach (Item_show ingredient in ingredients) {
	Touch(ingredient);
	Frame("space");
	Show("picked up " + ingredient.floor_item);
}

Touch(cauldron);
Frame("space");
Show("brewed at the cauldron");

Touch(exit);
Show("left through the exit");

// Room_2: the player comes in from Room_1, by a door.
room.Clear();
BoxCollider2D door = Make<BoxCollider2D>("door", tag: "door");
player = MakePlayer();
Start();
Show("Room_2 starts");
Console.WriteLine($"{"",-28} the door lets the player through: {door.isTrigger}");
