using UnityEngine;

public class DiamonPlus : MonoBehaviour {
	public bool isCombo;
	public int plusDiamonds;

	void Start () {
		GetComponent<TextMesh> ().text = "+" + plusDiamonds;
		Destroy (gameObject, 1f);
	}
}
