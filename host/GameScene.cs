/*
 * Builds the scene's object graph in code. Build makes the CartContainer and ScriptContainer roots
 * first, so cartGo and scriptContainer are set before any setup step runs, then calls the steps in
 * a fixed order. Components, ScriptableObject assets and plain serializable objects come from Add,
 * Asset, New and News. Each of these runs Fill at once, giving fields the non-null defaults the
 * serializer would give, before the calling step writes the scene's own values. The remaining
 * helpers make named objects under parents, blank textures and clips, curves, materials,
 * renderers, colliders, animations and UI elements.
 */
#pragma warning disable SYSLIB0050
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Stands in for Unity's scene file GameScene: the named objects the scripts look up, their components and
// the inspector values the code reads. Blank textures and clips are named after their use.
public static partial class GameScene
{
	static CartBehav cart;
	static GameObject cartGo, camRig, mainCam, scriptContainer, hubGo;

	public static void Build()
	{
		cartGo = new GameObject("CartContainer");
		scriptContainer = new GameObject("ScriptContainer");
		Core();
		Track();
		Cameras();
		Hero();
		Sounds();
		ShopObjects();
		Buttons();
		Screens();
		Menus();
		Managers();
		CartContainer();
	}

	// Unity's serializer gives every serialized field of a scene object a value: [Serializable] classes are
	// created, arrays and lists are empty, strings are "". The scene's own values are set after this.
	static void Fill(object o, int depth)
	{
		// The depth limit of 7 stops the recursion on deep or self-referencing graphs of
		// serializable classes.
		if (o == null || depth > 7) return;
		foreach (var f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// Only public instance fields are visited; readonly, [NonSerialized] and
			// engine-declared fields are left alone.
			if (f.IsInitOnly || f.IsNotSerialized || f.DeclaringType.Assembly == typeof(GameObject).Assembly) continue;
			Type t = f.FieldType;
			object v = f.GetValue(o);
			// Unity object references, primitives and enums keep whatever value they already hold.
			if (typeof(UnityEngine.Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum) continue;
			if (t == typeof(string)) { if (v == null) f.SetValue(o, ""); }
			else if (t.IsArray) { if (v == null) f.SetValue(o, Array.CreateInstance(t.GetElementType(), 0)); else foreach (var e in (Array)v) Fill(e, depth + 1); }
			else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) { if (v == null) f.SetValue(o, Activator.CreateInstance(t)); }
			else if (t == typeof(AnimationCurve)) { if (v == null) f.SetValue(o, new AnimationCurve()); }
			else if (t == typeof(GUIStyle)) { if (v == null) f.SetValue(o, new GUIStyle()); }
			else if (t.IsValueType) { if (t.IsSerializable && t.Assembly != typeof(GameObject).Assembly) { Fill(v, depth + 1); f.SetValue(o, v); } }
			else if (t.IsSerializable && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
			{
				// Only null is replaced, so an instance made by a field initializer keeps its
				// values and is just filled deeper.
				if (v == null) { v = Activator.CreateInstance(t); f.SetValue(o, v); }
				Fill(v, depth + 1);
			}
		}
	}

	/// <summary>
	/// Fill runs before the caller sets anything, so values the scene sets afterwards are never
	/// overwritten by defaults.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component { var c = go.AddComponent<T>(); Fill(c, 0); return c; }
	static T Asset<T>(string name) where T : ScriptableObject, new() { var a = ScriptableObject.CreateInstance<T>(); a.name = name; Fill(a, 0); return a; }
	static T New<T>() where T : new() { var o = new T(); Fill(o, 0); return o; }
	static T[] News<T>(int n) where T : new() { var a = new T[n]; for (int i = 0; i < n; i++) a[i] = New<T>(); return a; }

	static GameObject Obj(string name, GameObject parent, float x, float y, float z)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The position is set after parenting, so x, y and z are relative to the parent when one
		// is given.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	static GameObject Obj(string name, GameObject parent) { return Obj(name, parent, 0, 0, 0); }
	static GameObject Find(string name) { return GameObject.Find(name); }

	static Texture2D Tex(string name) { return new Texture2D(4, 4) { name = name }; }
	static Texture2D[] Texs(string prefix, int n) { var a = new Texture2D[n]; for (int i = 0; i < n; i++) a[i] = Tex(prefix + i); return a; }
	static AudioClip Clip(string name) { return new AudioClip(name, 1f); }
	static AnimationCurve Line() { return AnimationCurve.Linear(0, 0, 1, 1); }
	static AnimationCurve Flat(float v) { return AnimationCurve.Linear(0, v, 1, v); }
	static Material Mat(string name) { return new Material { name = name }; }
	static GUIStyle Style() { return new GUIStyle(); }
	static GUIStyle[] Styles(int n) { var a = new GUIStyle[n]; for (int i = 0; i < n; i++) a[i] = Style(); return a; }

	static OnOffCounter OnOff(float speed)
	{
		var c = New<OnOffCounter>();
		// With maxTimer 1 and linear curves the mutated value equals the timer fraction, and speed
		// sets how fast it moves; for example, speed 2 reaches full in 0.5 seconds.
		c.maxTimer = 1; c.timerSpeed = speed; c.timerMutatedMultiplier = 1; c.curveEnter = Line(); c.curveLeave = Line();
		return c;
	}

	static MeshRenderer Rend(GameObject go, int materials)
	{
		var r = go.AddComponent<MeshRenderer>();
		r.sharedMaterials = new Material[materials];
		for (int i = 0; i < materials; i++) r.sharedMaterials[i] = Mat(go.name + i);
		return r;
	}

	static ParticleSystem Particles(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		Rend(go, 1);
		var p = go.AddComponent<ParticleSystem>();
		// Stopped at creation so the system plays only when a script starts it.
		p.Stop();
		return p;
	}

	static BoxCollider Box(GameObject go, Vector3 size, bool trigger)
	{
		var b = go.AddComponent<BoxCollider>();
		b.size = size; b.isTrigger = trigger;
		return b;
	}

	// Clips that play once end after their length; the others loop.
	static Animation Anim(GameObject go, string once, string loops)
	{
		var a = go.AddComponent<Animation>();
		// Empty names from splitting "" are skipped, so passing "" adds no clips; for example,
		// Anim(go, "a,b", "") gives two clips of length 0.5 that play once.
		foreach (var n in once.Split(',')) if (n != "") { a[n].wrapMode = WrapMode.Once; a[n].length = 0.5f; }
		foreach (var n in loops.Split(',')) if (n != "") a[n].length = 1f;
		return a;
	}

	static GameObject Ui(string name, GameObject parent)
	{
		var go = Obj(name, parent);
		go.AddComponent<RectTransform>();
		return go;
	}

	static UIAnimator Window(string name, AnimationDirection direction)
	{
		// Windows have no parent and carry one move animation at speed 3 in the given direction.
		var go = Ui(name, null);
		var a = Add<UIAnimator>(go);
		var asset = Asset<UIAnimationAsset>(name + " animation");
		asset.animationSpeed = 3; asset.animationType = AnimationType.move; asset.animationDirection = direction;
		a.animationAssets = new[] { asset };
		return a;
	}

	static GUIText Text(string name, GameObject parent, float x, float y)
	{
		var t = Obj(name, parent, x, y, 0).AddComponent<GUIText>();
		// Created disabled, so the text shows only once a script enables it.
		t.enabled = false;
		return t;
	}

	static GUITexture Picture(string name, GameObject parent, float x, float y, Texture2D texture)
	{
		var t = Obj(name, parent, x, y, 0).AddComponent<GUITexture>();
		t.texture = texture;
		// Each picture is drawn as a 64 by 64 pixel rectangle.
		t.pixelInset = new Rect(0, 0, 64, 64);
		return t;
	}

	static EasyFontTextMesh Font3D(string name, GameObject parent, float x, float y, float z)
	{
		var go = Obj(name, parent, x, y, z);
		Rend(go, 1);
		var t = go.AddComponent<EasyFontTextMesh>();
		// Starts with empty text rather than null.
		t.Text = "";
		return t;
	}

	static void Core()
	{
		Add<TimeSinceStartup>(new GameObject("TimeSinceStartup"));
		var meta = Add<MetaConfig>(new GameObject("MetaConfig"));
		// MetaConfig.PC is false here.
		meta.PC = false;

		var dataGo = new GameObject("ScriptCartElementDatabase");
		var trig = Add<TrigonometricManager>(dataGo);
		trig.funcs = News<TrigonometricStruct>(36);
		// The 36 entries are named func0 to func35.
		for (int i = 0; i < trig.funcs.Length; i++) trig.funcs[i].name = "func" + i;
		var data = Add<Database>(dataGo);
		data.databaseAsset = Asset<CartItemDatabaseAsset>("Cart Item Database");
		data.databaseAsset.cartElementArray = Elements();

		var loc = Add<LocalizationText>(new GameObject("LocalizationText"));
		loc.loc = new LocalizationText.Entry[Texts.Length];
		// One localization entry is made for each entry of Texts, in the same order.
		for (int i = 0; i < Texts.Length; i++) loc.loc[i] = new LocalizationText.Entry { a = Texts[i] };

		Add<StorageManager>(new GameObject("StorageManager"));

		var curves = Add<UIAnimationManager>(new GameObject("UIAnimationManager"));
		curves.curveAsset = Asset<AnimationCurveAsset>("Curve Asset");
		// The curve asset holds a single entry named "linear".
		curves.curveAsset.curveEntries = new[] { new AnimationCurveAsset.AnimationCurveEntry { name = "linear", curve = Line() } };

		Add<GlobalSave>(new GameObject("globalSaveContainer")).s = NewGame();
		Add<Save>(new GameObject("Save"));
	}
}
