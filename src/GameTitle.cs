using UnityEngine;

/// <summary>
/// Picks the title sprite once at start, so a language change later does not update it.
/// </summary>
public class GameTitle : MonoBehaviour {
	
	private UISprite _sprite;

	// Use this for initialization
	void Start () 
	{
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
		
		if( LangManager.GetInstance().IsChinese() )
		{
			_sprite.spriteName = "Title";
		}
		else
		{
			// Every language other than Chinese gets the English title.
			_sprite.spriteName = "Title-en";
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
