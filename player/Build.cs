// The player's helpers for making objects: plain objects, UI elements, buttons and blocks.
using UnityEngine;
using UnityEngine.UI;

public static class Build
{
	/// <summary>
	/// One 100 by 100 texture made into a sprite pivoted at its centre; every sprite and image made
	/// here shares this single instance.
	/// </summary>
	public static readonly UnityEngine.Sprite blank = UnityEngine.Sprite.Create(new Texture2D(100, 100), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));

	/// <summary>
	/// x and y are set as a local position after parenting, so they are relative to the parent, or
	/// world coordinates when parent is null; the tag is set only when one is given.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject UI(string name, Transform parent, float width = 100, float height = 100)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
		return go;
	}

	public static Text Label(string name, Transform parent, string text)
	{
		Text t = UI(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Image Image(string name, Transform parent, Color color)
	{
		Image i = UI(name, parent).AddComponent<Image>();
		i.sprite = blank;
		i.color = color;
		return i;
	}

	/// A button with an image and, when it has one, a label.
	public static Button Button(string name, Transform parent, string label)
	{
		// The white blank image gives the button its graphic. A label becomes a child named label,
		// which Player.FindButton reads; a null label makes no child, as with the review's star
		// buttons.
		Button b = Image(name, parent, Color.white).gameObject.AddComponent<Button>();
		if (label != null) Label("label", b.transform, label);
		return b;
	}

	public static GameObject Sprite(string name, Transform parent = null)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<SpriteRenderer>().sprite = blank;
		return go;
	}

	/// A solid box with a body of that type.
	public static GameObject Box(string name, Transform parent, float x, float y, float width, float height, RigidbodyType2D type, string tag = null)
	{
		// Sprite places the object at the parent's origin, so the position and tag are applied
		// afterwards; width and height size only the collider, not the sprite.
		GameObject go = Sprite(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		if (tag != null) go.tag = tag;
		go.AddComponent<Rigidbody2D>().bodyType = type;
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	/// A box that splashes paint: STATIC ones lie still, the others move.
	public static BlockSplashed Block(string name, Transform parent, float x, float y, float width, float height, TypeBlockSplashed type)
	{
		// STATIC maps to a static body and any other type to a kinematic one, which physics forces
		// do not move.
		GameObject go = Box(name, parent, x, y, width, height, type == TypeBlockSplashed.STATIC ? RigidbodyType2D.Static : RigidbodyType2D.Kinematic);
		BlockSplashed b = go.AddComponent<BlockSplashed>();
		b.type = type;
		return b;
	}

	/// <summary>
	/// Returns the same collider, so its size or radius can be set in the same expression.
	/// </summary>
	public static T Trigger<T>(T collider) where T : Collider2D
	{
		collider.isTrigger = true;
		return collider;
	}

	public static ParticleSystem Particles(string name, int count, float speed, float spread, float life, float gravity, bool playOnAwake)
	{
		ParticleSystem ps = Make(name).AddComponent<ParticleSystem>();
		ps.maxParticles = count;
		ps.startSpeed = speed;
		ps.spread = spread;
		ps.startLifetime = life;
		ps.gravityModifier = gravity;
		ps.playOnAwake = playOnAwake;
		return ps;
	}

	/// <summary>
	/// A straight curve over times 0 to 1; Line(1, 0) evaluated at 0.25 gives 0.75.
	/// </summary>
	public static AnimationCurve Line(float from, float to)
	{
		return AnimationCurve.Linear(0, from, 1, to);
	}
}
