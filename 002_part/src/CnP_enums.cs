using UnityEngine;

	/// <summary>
	/// A Guiobject could have an Teiler by mouse over over it or combination or avoid combination or just show attached windows
	///</summary>
/// <remarks>
///5 arguments for <a href=touchFeedbacks>touchFeedbacks</a>: hide, mouseOver, combination, noCombinaton, stay.
///</remarks>
public enum touchFeedbacks{
	hide,
	mouseOver,
	combination,
	noCombinaton,
	stay
};

public enum cursorStates{
	normal = 0,
	back = 1,
	dialog = 2,
	full = 3,
	interact = 4,
	interact_back = 5,
	look = 6,
	objekte = 7,
	skip = 8,
	checkForInteraction = 9,
	checkForKombination = 10,
	checkForGuiObject = 11
};

public enum SpecialFlags{
	Normal,
	OnMouseCombination
};

public enum TouchLayouts{
	CenterSmallButtons,
	CenterSideButtons,
	Side,
	OnTooltip
};
/// <summary>
/// SceneKombination and InvKombination jump to 20 and 21, so the values are not contiguous and
/// cannot index an array sized by member count.
/// </summary>
public enum ObjTypes{
	Scene, // 0
	Button, // 1
	Object, // 2
	Inv_Object, // 3
	Door, // 4
	DialogQ, // 5
	Dialog, // 6
	DialogEnd, // 7
	Var, // 8
	SceneKombination =20, // 20
	InvKombination = 21 // 21
};


public enum walkSoundTypes{
	Normal,
	Stonewet,
	StoneHall,
	Snow,
	Metall,
	Wood,
	Gravel
};

public enum WalkSoundAction{
	Stop,
	Walk,
	Run
};

public enum WalkFlags{
	NoLook,
	Walk,
	NoInteract,
	Never
};

public enum AspectRatioMode{
	Full4_3,
	InterfaceOnSide
};





public enum Flags{
	Everything, // 0
	NoInteraction, // 1
	NoLookat, // 2
	Nothing, // 3
	OnlyTooltip // 4
};
public enum Layers{ // unity 
			// {'Scene3D', 'Scene2D', 'Objects', 'Klick_Masks', 'Interface', 'Vordergrund', 'Objects3D', 'GUI', 'ObjectsFG'}
	Scene3D = 8, // 8
	/// <summary>
	/// Scene2D takes 9 only because it follows Scene3D = 8; these values must match the Unity layer
	/// indices.
	/// </summary>
	Scene2D, // 9
	Objects = 10,
	Klick_Masks = 11,
	Interface = 12,
	Vordergrund = 13,
	Objects3D = 15,
	ObjectsFG = 19
};
/// <summary>
/// Some indices carry two names (2, 3, 6), so both names read the same CSV field.
/// </summary>
public enum ObjColumns{ // CSV Datei
	type = 0,
	scene_name = 1,
	scene_unity_name = 2,
	inv_icon = 2,
	active = 3,
	values = 3,
	waypoint = 4,
	lookat_point = 5,
	display_name = 6,
	name = 6,
	actionAni = 7,
	flag = 8,
	flag2 = 9,
	flag3 = 10,
	look = 11,
	kombi = 12,
	interact = 13,
	kombiArray = 14
};
