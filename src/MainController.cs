/*
 * Provides a lazily created singleton that survives scene loads. It holds the state shared by the
 * other scripts: the inventory flags, the names from the last scene change, and the saved obstacle
 * positions. Awake seeds the inventory with recipe, spell, floor-item and player-item keys.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Remoting;
using UnityEngine.UI;

public class MainController : MonoBehaviour
{
	private static MainController mainController;
	[HideInInspector]
	public AudioSource Music;
	/// <summary>
	/// Position of the obstacle whose tipo_obstaculo is muro. Mover restores it in Awake and
	/// overwrites it on every physics step while moving.
	/// </summary>
	public Vector3 posic_obstaculo = new Vector3 (-2.5F,-0.5F,1f);
	public string tipo_obstaculo;
	public Vector3 posic_obstaculo_2 = new Vector3(2.12f,-0.4f,0.1f);
	
	[HideInInspector]
	public Dictionary<string, bool> Inventary = new Dictionary<string, bool>();
	[HideInInspector]
	public string origin = String.Empty;
	[HideInInspector]
	public string destiny = String.Empty;

	/// <summary>
	/// The first access creates a GameObject carrying this component and marks it
	/// DontDestroyOnLoad, so the state persists across Application.LoadLevel. AddComponent runs
	/// Awake before returning, so the inventory is already filled when the instance is first used.
	/// </summary>
	public static MainController Instance
	{
		get 
		{
			if (mainController == null)
			{
				mainController = new GameObject("MainController").AddComponent<MainController>();
				DontDestroyOnLoad(mainController.gameObject);
			}
			return mainController;
		}
	}
	

	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so each key can appear only once. Floor entries
	/// start true, meaning the item is still in its room, and i_ entries start false, meaning the
	/// player is not yet carrying it.
	/// </summary>
	void Awake ()
	{	//Recetas y hechizos, si las tienes o no//
		
		Inventary.Add ("recipe_1", false);
		Inventary.Add ("recipe_2", false);
		Inventary.Add ("recipe_3", false);
		Inventary.Add ("recipe_4", false);
		
		Inventary.Add ("spell_1", false);
		Inventary.Add ("spell_2", false);
		Inventary.Add ("spell_3", false);
		Inventary.Add ("spell_4", false);
		
		//Items dentro de las salas, y si los has cogido o no//
		
		Inventary.Add ("key", true);
		Inventary.Add ("stone", true);
		Inventary.Add ("bone", true);
		Inventary.Add ("wood", true);
		Inventary.Add ("glove", true);
		Inventary.Add ("rope", true);
		Inventary.Add ("eye", true);
		Inventary.Add ("mushroom", true);
		Inventary.Add ("feather",true);
		Inventary.Add ("powder",true);
		Inventary.Add ("scissors",true);
		Inventary.Add ("salt",true);
		
		//Items jugador, si los has cogido o no//
		
		Inventary.Add ("i_key", false);
		Inventary.Add ("i_stone", false);
		Inventary.Add ("i_bone", false);
		Inventary.Add ("i_eye", false);
		Inventary.Add ("i_mushroom", false);
		Inventary.Add ("i_rope", false);
		Inventary.Add ("i_wood", false);
		Inventary.Add ("i_glove", false);
		Inventary.Add ("i_feather", false);
		Inventary.Add ("i_powder", false);
		Inventary.Add ("i_scissors", false);
		Inventary.Add ("i_salt", false);
		
		Inventary.Add ("i_spell_1",false);
		Inventary.Add ("i_spell_2", false);
		Inventary.Add ("i_spell_3", false);
		Inventary.Add ("i_spell_4", false);
	}

}
