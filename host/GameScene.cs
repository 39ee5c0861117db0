using UnityEngine;

// Stands in for Unity's scene file GameScene: the named objects the scripts look up, their components and
// the inspector values the code reads. Blank textures are named after their use.
public static partial class GameScene
{
	static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }

	public static void Build()
	{
		var signMain = new GameObject("SignMain");
		signMain.transform.position = new Vector3(0, 0, 1);
		var quit = new GameObject("MenuButton");
		var sign = signMain.AddComponent<GuiSign>();
		sign.git = signMain.AddComponent<GUITexture>();
		sign.git.pixelInset = new Rect(0, 0, 400, 100);
		sign.quitButton = quit.AddComponent<GUITexture>();
		sign.emptyGuiStyle = new GUIStyle();
		sign.menuButtons = new[] { Tex("menuButton"), Tex("backButton") };
		sign.quitButtonSize = new Vector2(0.08f, 0.12f);
		sign.additionalSquash = new Vector2(1, 1);
		sign.signPositionScale = new Vector4(0.35f, 0.75f, 0.3f, 0.08f);
		sign.texturesGUI = new Texture[12];
		for (int i = 0; i < sign.texturesGUI.Length; i++) sign.texturesGUI[i] = Tex("sign" + i);
		sign.git.texture = sign.texturesGUI[0];

		var database = new GameObject("ScriptCartElementDatabase");
		var trig = database.AddComponent<TrigonometricManager>();
		trig.funcs = new TrigonometricStruct[36];
		for (int i = 0; i < trig.funcs.Length; i++) trig.funcs[i] = new TrigonometricStruct { name = "func" + i };

		var pause = new GameObject("PhysicsPauseSystem");
		pause.AddComponent<PhysicsPauseSystem>().rigidbodies = new System.Collections.Generic.List<Rigidbody>();
	}
}
