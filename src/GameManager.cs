/*
 * A persistent singleton holding the current Table, the Player and the TableID chosen in the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : ManagerBase<GameManager>
{
	public Table Table;
	public Player Player;
	public int TableID;
}
