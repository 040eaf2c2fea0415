/*
 * Holds an item name and an obtained flag. The constructor fills both through private setters.
 */
using UnityEngine;
public class InventaryItem 
{	
	public string name;
	public bool ifGet;
	
	public InventaryItem(string ItemName,bool ItemGet) {
		setName (ItemName);
		setIfGet (ItemGet);
	}
	
	private void setName(string ItemName) {
		name = ItemName;
	}
	
	private void setIfGet(bool ItemGet) {
		ifGet = ItemGet;
	}
}
