using UnityEngine;

public class ChapterIcon : MonoBehaviour {
	UISprite _sprite;

	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		// The chapter is (stage + 2) / 8 with integer division; for example, stages 6 to 13 give
		// chapter 1, and stages 1 to 5 give chapter 0.
		int chapter = (UserManager.GetInstance().Stage + 2) / 8;
		_sprite.spriteName = "city" + chapter.ToString();
	}
}
