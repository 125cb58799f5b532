using UnityEngine;

public class ChapterLabel : MonoBehaviour {
	UILabel _label;
	
	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		// The same chapter formula as ChapterIcon; keep the two in step.
		int chapter = (UserManager.GetInstance().Stage + 2) / 8;
		_label.text = "Chapter " + chapter.ToString() + "\nComplete!";
	}
}
