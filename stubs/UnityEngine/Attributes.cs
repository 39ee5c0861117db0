// Stand-in for the Unity engine: the inspector attributes the scripts carry (no effect outside the editor).
using System;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class HideInInspector : Attribute { }
	public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	public class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } }
}
