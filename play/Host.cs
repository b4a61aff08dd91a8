// The host's side of the frame loop: it steps frames at 60 a second, hands in the input, and delivers the collisions and
// triggers that the engine's physics would, as messages to both objects.
using UnityEngine;

public static class Host
{
	public const float Frame = 1f / 60f;

	public static Vector3 Center { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0f); } }

	// A fresh engine with the levels registered, at the splash.
	public static void Boot()
	{
		Engine.Reset();
		Levels.Register();
		Application.LoadLevel(0);
	}

	public static void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Max(1, (int)System.Math.Round(seconds / Frame)); i++) Engine.Step(Frame);
	}

	public static void Press(Vector3 at)
	{
		Input.mousePosition = at;
		Input.SetMouseButton(0, true);
	}

	public static void Release() { Input.SetMouseButton(0, false); }

	public static void Tap(Vector3 at)
	{
		Press(at);
		Run(Frame);
		Release();
		Run(Frame);
	}

	public static void TapOn(GameObject target) { Tap(Camera.main.WorldToScreenPoint(target.transform.position)); }

	public static GameObject Spawn(Transform prefab, Vector3 at) { return Object.Instantiate(prefab, at, Quaternion.identity).gameObject; }

	// Nothing with a disabled or missing collider, or on layers set to ignore each other, touches. A trigger on either side
	// makes it a trigger.
	public static void Contact(GameObject a, GameObject b)
	{
		Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
		if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return;
		if (Physics2D.GetIgnoreLayerCollision(a.layer, b.layer)) return;
		if (ca.isTrigger || cb.isTrigger)
		{
			a.SendMessage("OnTriggerEnter2D", cb);
			b.SendMessage("OnTriggerEnter2D", ca);
			return;
		}
		Vector3 point = (a.transform.position + b.transform.position) * 0.5f;
		a.SendMessage("OnCollisionEnter2D", Hit(b, point, b.transform.position - a.transform.position));
		b.SendMessage("OnCollisionEnter2D", Hit(a, point, a.transform.position - b.transform.position));
	}

	static Collision2D Hit(GameObject other, Vector3 point, Vector3 normal)
	{
		return new Collision2D { gameObject = other, contacts = new[] { new ContactPoint2D { point = point, normal = normal } } };
	}
}
