// Stand-in for 2D Toolkit (tk2d), outside code that no registry serves: each class is a
// MonoBehaviour that only holds what the real one would draw.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dUIProgressBar : MonoBehaviour
{
	float value;

	// The bar's fill, a fraction kept within 0..1.
	public float Value
	{
		get { return value; }
		set { this.value = Mathf.Clamp01(value); }
	}
}
