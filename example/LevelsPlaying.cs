// The rooms of playing a room (look, use, combine, text lines, inventory) beyond the Hall: the storeroom,
// a close-up without a player whose interface is the large inventory grid.
using UnityEngine;

static class LevelsPlaying
{
	[Level("Storeroom")]
	static void Storeroom()
	{
		Levels.RoomCamera();
		Levels.Gui("Basket", null, 0.2f, 0.7f, 150, 150, null, typeof(MeshRenderer), typeof(BoxCollider));
		Levels.Gui("Exit", null, 0.9f, 0.5f, 80, 300, null, typeof(MeshRenderer), typeof(BoxCollider));

		// The grid over the upper part of the screen, in front of the room's GUI; a tap on the band below it closes it.
		Inventory inv = Data.MGS.inventory;
		GameObject grid = Levels.Obj("LargeInventory");
		GameObject panel = Levels.Obj("InvGrid", grid.transform);
		GameObject area = Levels.Gui("InvArea", panel.transform, 0.5f, 0.65f, Screen.width, Screen.height * 0.7f, null, typeof(LargeInventoryPanel));
		area.transform.localPosition += Vector3.forward * 0.05f;
		LargeInventory large = grid.AddComponent<LargeInventory>();
		large.inventoryData = inv;
		large.panel = panel;
		large.invAreaPanel = area;
		large.closePanel = Levels.Gui("InvClose", grid.transform, 0.5f, 0.15f, Screen.width, Screen.height * 0.3f, null, typeof(LargeInventoryPanel));
		large.closePanel.transform.localPosition += Vector3.forward * 0.02f;
		large.preIconInv = inv.preIconInv;
		large.preSlotInv = inv.preSlotInv;
		large.startPosition = new Vector3(0.2f, 0.7f, 0);
		large.xOffset = 0.2f;
		large.yOffset = 0.2f;
		large.xMax = 4;
		inv.largeInventory = large;
	}
}
