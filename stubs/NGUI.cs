// Stand-in for the NGUI user-interface library: the members that the scripts call. A label holds
// its text, a slider its value, a tweener whether its window is shown. Not NGUI's code.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UITweener : MonoBehaviour
{
	/// <summary>Whether the window that this tweener plays is shown.</summary>
	public bool shown;

	public void Play(bool forward) => shown = forward;

	public void Toggle() => shown = !shown;
}

public class Localization
{
	public static Localization instance { get; } = new Localization();
	public string currentLanguage;
	public string startingLanguage;
}
