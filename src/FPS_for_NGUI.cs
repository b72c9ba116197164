using UnityEngine;

public class FPS_for_NGUI : MonoBehaviour {

	public UILabel fpsLabel;
	public float updateInterval = 0.5f;	// the label is written about twice a second
	private float elapsed;
	private int frames;

	void Update () {
		elapsed += Time.deltaTime;
		frames++;
		if (elapsed >= updateInterval) {
			fpsLabel.text = (frames / elapsed).ToString("0") + " FPS";
			elapsed = 0;
			frames = 0;
		}
	}
}
